/*
 * Registers the "Comparison" shortcut context through an attribute on an otherwise empty class.
 */
using System;
using Devart.SytaTor;
using Devart.Shell;

namespace ComparisonShortcuts
{
    [ShortcutContext(Id = "Comparison", Name = "ContextComparison", Resource = typeof(CommonServicesSR))]
    internal class ComparisonShortcutContext : IShortcutContextComponent
    {
    }
}
