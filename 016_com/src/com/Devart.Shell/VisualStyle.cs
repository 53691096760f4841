/*
 * Visual styles with explicit, non-contiguous values (6–8, 13–16, 18–19). The five Vs and Office
 * members carry StringResource attributes naming ShellSR keys, and the other four members have
 * none.
 */
namespace Devart.Shell
{
    public enum VisualStyle
    {
        Office2013 = 6, 
        Office2013LightGray = 7, 
        Office2013DarkGray = 8, 
        Bezier = 16,
        [StringResource(typeof(ShellSR), "SkinVsLight")] VsLight = 13, 
        [StringResource(typeof(ShellSR), "SkinVsDark")] VsDark = 14, 
        [StringResource(typeof(ShellSR), "SkinVsBlue")] VsBlue = 15, 
        [StringResource(typeof(ShellSR), "SkinOfficeLight")] OfficeLight = 18, 
        [StringResource(typeof(ShellSR), "SkinOfficeDark")] OfficeDark = 19, 
    }
}
