/*
 * Tool window display styles: floating, docked, or tabbed.
 */
namespace Devart.Shell
{
    public enum ToolWindowStyle
    {
        Floating,
        Docked,
        Tabbed
    }
}
