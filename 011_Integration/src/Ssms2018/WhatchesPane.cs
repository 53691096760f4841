/*
 * An empty tool window pane with a fixed Guid identity, inheriting all behavior from
 * PackageIntegrationToolWindowPane.
 */
namespace Devart.SytaTor.Integration.SSMS2018
{
    using Microsoft.VisualStudio.Shell;
    using System.Runtime.InteropServices;
    
    
    [Guid("7C52F745-814E-474D-AC62-55448C2145FA")]
    public class WhatchesPane : PackageIntegrationToolWindowPane
    {
        
        public WhatchesPane()
        {
            
        }
    }
}
