namespace Devart.SytaTor.DataGeneration.Validate
{
  public class ValidationSummary
  {
    private readonly string message;

    public ValidationSummary(string message)
    {
      this.message = message;
    }

    public override string ToString()
    {
      return message;
    }
  }
}
