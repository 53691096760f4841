/*
 * An empty tool window pane with a fixed Guid identity, inheriting all behavior from
 * PackageIntegrationToolWindowPane.
 */
namespace Devart.SytaTor.Integration
{
    using Microsoft.VisualStudio.Shell;
    using System.Runtime.InteropServices;
    
    
    [Guid("6DB2D02E-8431-4215-9783-8DF13B86303D")]
    public class DocumentOutlinePane : PackageIntegrationToolWindowPane
    {
        
        public DocumentOutlinePane()
        {
        }

    }
}
