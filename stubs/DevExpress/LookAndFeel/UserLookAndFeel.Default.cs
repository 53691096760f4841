// Stand-in for DevExpress.LookAndFeel.UserLookAndFeel (DevExpress is not served): the application's default look and the look in force.
namespace DevExpress.LookAndFeel
{
  public partial class UserLookAndFeel
  {
    public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

    public UserLookAndFeel ActiveLookAndFeel
    {
      get { return this; }
    }
  }
}
