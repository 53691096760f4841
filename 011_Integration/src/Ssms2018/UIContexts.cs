/*
 * Exposes a debug UI context GUID as both a string and a Guid, and looks up the matching UIContext
 * on each DebugContext read.
 */
using System;
using Microsoft.VisualStudio.Shell;

namespace Devart.SytaTor.Integration.SSMS2018
{
    public static class UIContexts
    {
        public const string DebugContextIdString = "{5370EC13-1246-49D4-902E-A1D685FD4CC4}";
        public static readonly Guid DebugContextId =
            new Guid(DebugContextIdString);

        public static UIContext DebugContext
        {
            get
            {
                return UIContext.FromUIContextGuid(DebugContextId);
            }
        }
    }
}
