/*
 * Adapts the generic mapping page to schema comparison. Mapping and remapping are passed to the
 * comparison, and compare operations are read and written on the wizard's controller, so the page
 * and the wizard share one value. The wizard's selected object is copied onto the page after
 * mapping completes or a saved mapping loads. The page also opens the dialogs for custom column
 * mapping and for custom query and object mapping.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.UI;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Wizards;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.Shell.Common;
using Devart.Shell.Integration;

namespace Devart.SytaTor.Compare.Wizards
{
  public class SchemaComparisonTableMappingPageController : DatabaseComparisonMappingPageController<SchemaComparison, SchemaComparisonObject>
  {
    public SchemaComparisonTableMappingPageController(IIocContainer container) : base(container)
    {
    }

    protected override bool NeedGenerateObjectsFullName
    {
      get
      {
        return true;
      }
    }

    protected override CompareOperationType CompareOperations
    {
      get
      {
        return ((SchemaComparisonWizard)this.ComparisonWizard).Controller.CompareOperations;
      }
      set
      {
        ((SchemaComparisonWizard)this.ComparisonWizard).Controller.CompareOperations = value;
      }
    }

    protected override void Remap (ResetMapType remapType)
    {
      Comparison.Remap(remapType);
    }

    protected override void Map(ResetMapType remapType)
    {
        Comparison.Map(remapType);
    }

    /// <summary>
    /// All three arguments are ignored, and the controller's current value is returned unchanged.
    /// </summary>
    protected override CompareOperationType UpdateCompareOperations(IStorageComparison dataComparison, IOptionGroup etalonOptions, IOptionGroup wizardOptions)
    {
      return ((SchemaComparisonWizard)this.ComparisonWizard).Controller.CompareOperations;
    }

    /// <summary>
    /// Custom queries never match. Unmapped objects are skipped, and the Source or Target side,
    /// chosen by isSource, is compared with findObject. The first match is returned, or null if
    /// none matches.
    /// </summary>
    protected override IComparisonObject FindMappedObject(IDbTable findObject, bool isSource)
    {
      if (findObject.ObjectType == "CustomQuery")
        return null;
      foreach (IComparisonObject co in Comparison.Mapper.ComparisonObjects)
      {
        if (!co.Unmapped)
        {
          IDbTable tb = (IDbTable)(isSource ? co.Source : co.Target);
          // The casts to object force a reference-identity comparison, so any overloaded == on the
          // table type is not used.
          if (tb.ObjectType != "CustomQuery" && (object)tb == (object)findObject)
            return co;
        }
      }
      return null;
    }

    protected override void OnCompleteMapping(bool describerFailed)
    {
      base.OnCompleteMapping(describerFailed);
      Page.SelectedComparisonObject = ((SchemaComparisonWizard)this.ComparisonWizard).SelectedObject;
    }

    protected override void LoadSavedMapping()
    {
      base.LoadSavedMapping();
      Page.SelectedComparisonObject = ((SchemaComparisonWizard)this.ComparisonWizard).SelectedObject;
      ((SchemaComparisonWizard)this.ComparisonWizard).SelectedObject = null;
    }

    protected override DatabaseComparisonCustomColumnMappingForm CreateCustomColumnMappingForm(SchemaComparison comparison, IComparisonObject compareObject, IIocContainer container)
    {
      SchemaComparisonCustomColumnMappingForm form = container.Resolve<SchemaComparisonCustomColumnMappingForm>();
      form.Initialize(comparison, compareObject);
      return form;
    }

    protected override void ShowObjectMappingForm(ShowObjectMappingFormMode mode)
    {
      Tracer.WriteInfoLine("MappingPage: Edit Custom queries & objects mapping.");

      CustomQueriesMappingForm form = CreateObjectMappingForm();
      // In ShowAll mode no object is preselected; any other mode passes the page's current
      // selection.
      form.Initialize(Comparison, CustomMappingHandler, Page.SourceToTarget, mode != ShowObjectMappingFormMode.ShowAll ? Page.SelectedComparisonObject : null, mode, null);
      form.ShowDialog(Page);
      form.Dispose();
      // The toolbar is refreshed because the dialog may have changed the mappings.
      UpdateToolbar();
    }

    protected virtual CustomQueriesMappingForm CreateObjectMappingForm()
    {
      return this.CreateForm<CustomQueriesMappingForm>();
    }

  }
}
