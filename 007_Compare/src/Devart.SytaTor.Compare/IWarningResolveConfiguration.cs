namespace Devart.SytaTor.Compare
{
  public interface IWarningResolveConfiguration
  {
    ResolvingType ResolvingType { get; set; }

    ResolvingType[] GetResolvingTypes();

    string CheckValid();
  }
}
