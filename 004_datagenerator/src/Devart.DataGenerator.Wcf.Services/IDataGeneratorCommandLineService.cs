using System.ServiceModel;

namespace Devart.DataGenerator.Wcf.Services
{
  [ServiceContract]
  public interface IDataGeneratorCommandLineService
  {
    [OperationContract]
    int Execute(string[] arguments);
  }
}
