namespace Devart.SytaTor.Compare.Wizards
{
  public abstract partial class DatabaseSynchronizationWizard<TComparisonObject>
  {
    public virtual void VerifyIfSchemaPermissionsMissing()
    {
    }
  }
}
