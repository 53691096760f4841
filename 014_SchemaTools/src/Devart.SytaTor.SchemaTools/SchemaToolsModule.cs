using System;
using System.IO;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Studio;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SchemaTools
{
  public abstract class SchemaToolsModule : IModuleBase
  {
    private ICommandHandlerRegistrator commandTarget;

    protected abstract Guid ProviderId { get; }

    protected abstract string GenerateScriptAsOptionsName { get; }

    public void Attach(IShellIntegration shellIntegration)
    {
      commandTarget = ((StudioShell)shellIntegration).CommandTarget;
      InitializeCommands();
      RegisterCommandHandlers();
    }

    public void Detach()
    {
    }

    public virtual void InitializeCommands()
    {
    }

    protected virtual void RegisterCommandHandlers()
    {
    }

    protected void RegisterCommandHandlers(string commandName, string commandGroup, CommandHandler invoke, CommandHandler update)
    {
      commandTarget.RegisterCommandHandlers(commandName, commandGroup, invoke, update);
    }

    public static void ExportSchema(SchemaExportWizard wizard, IDbObject dbObject, IDataConnectionSupport connectionSupport)
    {
      using (wizard)
      {
        wizard.SetProperty("ConnectionSupport", connectionSupport ?? dbObject?.ConnectionSupport);
        if (dbObject != null)
          wizard.DatabaseName = dbObject.Owner ?? dbObject.Name;
        wizard.Execute();
      }
    }

    public static void ImportSchema(SchemaImportWizard wizard, object instance)
    {
      using (wizard)
      {
        wizard.SetProperty("ConnectionSupport", PopupProviderUtils.GetConnectionSupportByObject(instance, false));
        wizard.Execute();
      }
    }

    protected void GenerateScriptAs(GeneateScriptType scriptType, object instance, OutputType outputType)
    {
      IDbObject dbObject = PopupProviderUtils.GetDbObject(instance, false);
      if (dbObject == null)
        return;
      string drop = "DROP " + dbObject.ObjectType.ToUpperInvariant() + " " + dbObject.FullName;
      string text = scriptType == GeneateScriptType.Drop ? drop
        : (scriptType == GeneateScriptType.DropAndCreate ? drop + ";" + Environment.NewLine : string.Empty) + dbObject.GetAlterText(null, ServiceManager.Options.GetOptionGroup(GenerateScriptAsOptionsName));
      if (outputType == OutputType.ClipBoard)
      {
        Clipboard.SetText(text);
        return;
      }
      string moniker = DocumentUtils.GenerateSqlMoniker(string.Empty, "Code");
      if (outputType == OutputType.NewFile)
        using (SaveFileDialog dialog = new SaveFileDialog { FileName = dbObject.Name + ".sql", Filter = "SQL files (*.sql)|*.sql" })
        {
          if (dialog.ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
            return;
          moniker = dialog.FileName;
          File.WriteAllText(moniker, text);
        }
      IDocument document = ServiceManager.Documents.CreateDocument(moniker, new DocumentData { View = "Code" });
      ((ISqlDocument)document).ConnectionSupport = dbObject.ConnectionSupport;
      if (outputType == OutputType.NewDocument)
        ((TextEditorDocumentBase)document).Editor.Source.Text = text;
      ServiceManager.Windows.CreateDocumentWindow(document);
    }
  }
}
