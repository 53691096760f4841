/*
 * Declares an empty tool window pane with a fixed Guid identity; all behavior comes from
 * PackageIntegrationToolWindowPane.
 */
namespace Devart.SytaTor.Integration
{
    using Microsoft.VisualStudio.Shell;
    using System.Runtime.InteropServices;
    
    
    [Guid("4307087B-0DE9-4AC0-8497-06A6A6D34BBE")]
    public class DocumentSessionPane : PackageIntegrationToolWindowPane
    {
        
        public DocumentSessionPane()
        {
            
        }
    }
}
