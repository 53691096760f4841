using System.Collections.Generic;
using System.Collections.ObjectModel;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels
{
  public class SourceItem
  {
    public object Key { get; set; }

    public string Value { get; set; }

    public override string ToString()
    {
      return Value;
    }
  }

  public class CmdAttributeViewModel
  {
    private readonly CmdEditorBuilderModel model;
    private readonly AttributeDependebcyCheker dependencyChecker;

    public CmdAttributeViewModel(CmdEditorBuilderModel model, string key, string name, CmdAttributeViewModel parent, CmdAttributeValueViewModel value,
      AttributeDependebcyCheker dependencyChecker, bool isDialogInput, bool isLockValue, bool isUseTypeKeys)
    {
      this.model = model;
      this.dependencyChecker = dependencyChecker;
      Key = key;
      Name = name;
      Parent = parent;
      Value = value;
      IsDialogInput = isDialogInput;
      IsLockValue = isLockValue;
      IsUseTypeKeys = isUseTypeKeys;
      Children = new List<CmdAttributeViewModel>();
    }

    public string Key { get; private set; }

    public string Name { get; private set; }

    public string Description
    {
      get { return model.GetAttributeDescription(Key); }
    }

    public CmdAttributeViewModel Parent { get; private set; }

    public CmdAttributeValueViewModel Value { get; private set; }

    public IList<CmdAttributeViewModel> Children { get; private set; }

    public bool IsDialogInput { get; private set; }

    public bool IsLockValue { get; private set; }

    public bool IsUseTypeKeys { get; private set; }

    public bool IsAvailable
    {
      get { return (Parent == null || Parent.IsEnabled) && (dependencyChecker == null || dependencyChecker(model.Parameters)); }
    }

    public bool IsEnabled
    {
      get { return IsAvailable && model.AttributesToEnabledStatus[Key]; }
      set { model.AttributesToEnabledStatus[Key] = value; }
    }

    public void Add(CmdAttributeViewModel child)
    {
      Children.Add(child);
    }
  }

  public class CmdAttributeValueViewModel
  {
    public CmdAttributeValueViewModel(CmdEditorBuilderModel model, IAttributeValueConverter converter)
    {
      Model = model;
      Converter = converter;
    }

    protected CmdEditorBuilderModel Model { get; private set; }

    protected IAttributeValueConverter Converter { get; private set; }

    public object Value
    {
      get { return Converter.GetValueFromModel(Model); }
      set { Converter.SetValueToModel(Model, value); }
    }
  }

  public class CmdAttributeDialogValueViewModel : CmdAttributeValueViewModel
  {
    public CmdAttributeDialogValueViewModel(CmdEditorBuilderModel model, IAttributeDialogValueConverter converter)
      : base(model, converter)
    {
    }

    public bool ShowDialog()
    {
      object newValue;
      if (!((IAttributeDialogValueConverter)Converter).GetDialogValue(out newValue, Model))
        return false;
      Value = newValue;
      return true;
    }
  }

  public class CmdAttributeEnumerableValueViewModel : CmdAttributeValueViewModel
  {
    public CmdAttributeEnumerableValueViewModel(CmdEditorBuilderModel model, IAttributeEnumerableValueConverter converter)
      : base(model, converter)
    {
    }

    public ObservableCollection<SourceItem> Source
    {
      get { return ((IAttributeEnumerableValueConverter)Converter).GetEnumerableSource(Model); }
    }
  }
}
