// Stand-in for DevExpress.XtraBars.Accessible.EditLinkAccessible (DevExpress is not served): the accessible of an edit link: the edit value as value.
namespace DevExpress.XtraBars.Accessible
{
  public class EditLinkAccessible : BaseLinkAccessible
  {
    public EditLinkAccessible(BarEditItemLink link)
      : base(link)
    {
    }

    public new BarEditItem Item
    {
      get { return (BarEditItem)base.Item; }
    }

    public override string Value
    {
      get { return Item.EditValue?.ToString(); }
      set { Item.EditValue = value; }
    }
  }
}
