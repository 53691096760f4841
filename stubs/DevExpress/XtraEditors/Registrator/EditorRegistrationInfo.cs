// Stand-in for DevExpress.XtraEditors.Registrator.EditorRegistrationInfo (DevExpress is not served): the registry editors take their repository items from.
namespace DevExpress.XtraEditors.Registrator
{
  public class EditorRegistrationInfo
  {
    private static readonly EditorRegistrationInfo defaultInfo = new EditorRegistrationInfo();
    private readonly EditorClassInfoCollection editors = new EditorClassInfoCollection();

    public static EditorRegistrationInfo Default
    {
      get { return defaultInfo; }
    }

    public EditorClassInfoCollection Editors
    {
      get { return editors; }
    }
  }
}
