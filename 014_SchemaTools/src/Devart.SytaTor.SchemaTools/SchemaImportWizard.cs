namespace Devart.SytaTor.SchemaTools
{
  public class SchemaImportWizard : ExecuteScriptWizard
  {
    public SchemaImportWizard()
    {
      Text = SR.SchemaImportWizardCaption;
    }
  }
}
