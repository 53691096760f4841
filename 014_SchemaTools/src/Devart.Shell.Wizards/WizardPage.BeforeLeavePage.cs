using System.Threading;
using System.Threading.Tasks;

namespace Devart.Shell.Wizards
{
  public partial class WizardPage
  {
    public virtual Task BeforeLeavePageAsync(CancellationToken cancellationToken)
    {
      return Task.FromResult(true);
    }
  }
}
