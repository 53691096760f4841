namespace Devart.SytaTor.Compare.Wizards
{
  public enum ObjectsMapMode
  {
    Selected,
    All,
    AllButSelected
  }
}
