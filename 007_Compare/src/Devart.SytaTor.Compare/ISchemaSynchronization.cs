using Devart.Shell;

namespace Devart.SytaTor.Compare
{
  public interface ISchemaSynchronization
  {
    string DocumentBaseName { get; set; }

    IOptionGroup Options { get; }
  }
}
