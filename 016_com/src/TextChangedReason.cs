/*
 * Flags enum naming why editor text changed, with Other as zero and the other reasons numbered one
 * to five.
 */
using System;

namespace Devart.Shell
{
    [Flags]
    public enum TextChangedReason
    {
        Other = 0,
        TypeChar = 1,
        SetText = 2,
        Delete = 3,
        Return = 4,
        Undo = 5
    }
}
