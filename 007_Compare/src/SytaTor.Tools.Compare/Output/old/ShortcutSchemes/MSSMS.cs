/*
 * Supplies the shortcut scheme named MSSMS by returning the MSSMS.xml resource from this class's
 * own assembly.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Compare.ShortcutSchemes
{
    [ShortcutSchemeAddon("MSSMS")]
    internal class MssmsShortcutScheme : IShortcutSchemeComponent
    {
        public Stream GetScheme()
        {
            return AssemblyUtils.FindResource(this.GetType().Assembly, @"MSSMS.xml");
        }
    }
}
