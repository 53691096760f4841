/*
 * Declares an empty tool window pane whose Guid attribute fixes its identity; behavior comes from
 * PackageIntegrationToolWindowPane.
 */
namespace Devart.SytaTor.Integration.SSMS2018
{
    using Microsoft.VisualStudio.Shell;
    using System.Runtime.InteropServices;
    
    
    [Guid("D06D7F8A-6ED9-495B-9827-A9EE37C562E7")]
    public class CallStackPane : PackageIntegrationToolWindowPane
    {
        
        public CallStackPane()
        {
            
        }
    }
}
