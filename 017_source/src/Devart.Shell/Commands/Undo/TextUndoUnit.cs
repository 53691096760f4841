namespace Devart.Shell
{
    using Devart.Common;
    using Ole.UndoManager;
    using QWhale.Editor.TextSource;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Undo-unit class for text-based documents.
    /// </summary>
    [ComVisible(false)]
    public class TextUndoUnit : UndoUnitBase
    {
        private const int E_ABORT = unchecked((int)0x80004004);

        private UndoData FUndoData;
        private string FName;
        private ITextSource FTextSource;
        private UndoState FUndoState;

        /// <summary>
        /// Initializes an instance of the <see cref="TextUndoUnit"/> class.
        /// </summary>
        /// <param name="undoData">The associated <see cref="UndoData"/>.</param>
        /// <param name="name">The name of action to execute.</param>
        /// <param name="textSource">The <see cref="ITextSource"/> object of the text-based document.</param>
        /// <param name="undoState">The current undo unit object state (<see cref="UndoState.Undo"/> or <see cref="UndoState.Redo"/>).</param>
        public TextUndoUnit(UndoData undoData, string name, ITextSource textSource, UndoState undoState)
        {
            FUndoData = undoData;
            FName = name;
            FTextSource = textSource;
            FUndoState = undoState;
        }

        /// <inheritdoc />
        public override string Name
        {
            get { return FName; }
        }

        /// <inheritdoc />
        public override int Do(IOleUndoManager undoManager)
        {
            try
            {
                DoActionInternal(undoManager);
                return NativeMethods.S_OK;
            }
            catch
            {
                return E_ABORT;
            }
        }

        /// <inheritdoc />
        protected override void DoActionInternal(IOleUndoManager undoManager)
        {
            IUndoList undoList = FUndoState == UndoState.Redo ? FTextSource.RedoList : FTextSource.UndoList;
            var count = undoList.Count;
            while (count > 0)
            {
                if (FUndoState == UndoState.Redo)
                    FTextSource.Redo();
                else
                    FTextSource.Undo();
                if ((undoList.Count == count) || (undoList.IndexOf(FUndoData) < 0))
                   break;
                count = undoList.Count;
            }
        }
    }
}
