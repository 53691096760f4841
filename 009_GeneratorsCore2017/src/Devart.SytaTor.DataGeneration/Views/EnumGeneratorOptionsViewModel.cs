namespace Devart.SytaTor.DataGeneration.Views
{
  public class EnumGeneratorOptionsViewModel
  {
  }
}
