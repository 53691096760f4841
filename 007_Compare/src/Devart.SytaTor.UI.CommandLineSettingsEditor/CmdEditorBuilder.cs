using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
  public delegate bool AttributeDependebcyCheker(BaseCommandLineParameters parameters);

  public abstract class CmdEditorBuilder
  {
    private readonly BaseCommandLineParameters parameters;
    private IList<CmdAttributeViewModel> attributes;

    protected CmdEditorBuilder(IIocContainer container, BaseCommandLineParameters parameters)
    {
      Container = container;
      this.parameters = parameters;
    }

    public IIocContainer Container { get; private set; }

    public CmdEditorBuilderModel Model { get; protected set; }

    public abstract string MainAttributeName { get; }

    public IList<CmdAttributeViewModel> Attributes
    {
      get
      {
        if (attributes == null)
        {
          if (Model == null)
            InitializeModel(parameters);
          attributes = BuildAttributesViewModel();
        }
        return attributes;
      }
    }

    protected abstract IList<CmdAttributeViewModel> BuildAttributesViewModel();

    protected abstract void InitializeModel(BaseCommandLineParameters parameters);

    protected abstract CmdAttributeValueViewModel GetAttributeValueViewModel(string attributeKey);

    protected abstract AttributeDependebcyCheker GetAttributeDependencyCheker(string attributeKey);

    protected virtual bool GetAttributeEnabledStatus(string attributeKey)
    {
      return false;
    }

    protected virtual bool GetAttributeInputState(string attributeKey)
    {
      return false;
    }

    protected virtual string GetAttributeName(string attributeKey)
    {
      return attributeKey;
    }

    protected CmdAttributeViewModel GetAttributeViewModel(string attributeKey, CmdAttributeViewModel parent, bool isLockValue, bool isUseTypeKeys)
    {
      Model.AttributesToEnabledStatus[attributeKey] = GetAttributeEnabledStatus(attributeKey);
      return new CmdAttributeViewModel(Model, attributeKey, GetAttributeName(attributeKey), parent, GetAttributeValueViewModel(attributeKey),
        GetAttributeDependencyCheker(attributeKey), GetAttributeInputState(attributeKey), isLockValue, isUseTypeKeys);
    }
  }
}
