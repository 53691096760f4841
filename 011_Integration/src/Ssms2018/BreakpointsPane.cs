/*
 * Declares an empty tool window pane with a fixed Guid identity; all behavior comes from
 * PackageIntegrationToolWindowPane.
 */
namespace Devart.SytaTor.Integration.SSMS2018
{
    using Microsoft.VisualStudio.Shell;
    using System.Runtime.InteropServices;
    
    
    [Guid("1274EDA1-BEF5-4A3A-AC87-F018350E3CDE")]
    public class BreakpointsPane : PackageIntegrationToolWindowPane
    {
        
        public BreakpointsPane()
        {
            
        }
    }
}
