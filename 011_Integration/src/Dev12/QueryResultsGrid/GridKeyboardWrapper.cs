/*
 * Relays the native grid's StandardKeyProcessing event as a typed StandardKeyProcessingEventArgs.
 * Each native event is wrapped in a KeyProcessingEventArgs that copies Key and Modifiers once.
 * ShouldHandle reads and writes go straight to the native args.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor.Integration.Interfaces;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration.QueryResultsGrid
{
    internal class GridKeyboardWrapper : IGridKeyboard, IDisposable
    {
        private object grid;

        public GridKeyboardWrapper(object grid)
        {
            this.grid = grid;
            grid.AddEventHandler("StandardKeyProcessing", GridControl_StandardKeyProcessing);
        }

        public void Dispose()
        {
            if (grid != null)
            {
                grid.RemoveEventHandler("StandardKeyProcessing", GridControl_StandardKeyProcessing);
                grid = null;
            }
        }

        public event EventHandler<StandardKeyProcessingEventArgs> StandardKeyProcessing;

        private void GridControl_StandardKeyProcessing(object sender, EventArgs e)
        {
            // The native sender is passed through unchanged.
            StandardKeyProcessing?.Invoke(sender, new KeyProcessingEventArgs(e));
        }

        private class KeyProcessingEventArgs : StandardKeyProcessingEventArgs
        {
            private EventArgs nativeArgs;
            public KeyProcessingEventArgs(Keys key, Keys modifiers) : base(key, modifiers)
            {
            }

            /// <summary>
            /// Key and Modifiers are read by name from the native args before nativeArgs is stored.
            /// </summary>
            public KeyProcessingEventArgs(EventArgs args) : this(Accessor.Get<Keys>(args, "Key"), Accessor.Get<Keys>(args, "Modifiers"))
            {
                nativeArgs = args;
            }

            /// <summary>
            /// Nothing is cached: a handler's setting is written into the native args object the
            /// grid raised.
            /// </summary>
            public override bool ShouldHandle
            {
                get { return Accessor.Get<bool>(nativeArgs, "ShouldHandle"); }
                set { Accessor.Set(nativeArgs, "ShouldHandle", value); }
            }
        }

    }
}
