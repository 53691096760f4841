/*
 * Exposes the editor's own undo and redo lists through the OLE undo manager interface. It stores
 * no units of its own. Each query walks the source's UndoList or RedoList from the end, and
 * GetUndoUnitInfo merges runs of related entries into one TextUndoUnit, named from resource
 * strings and the text the run touched. Undo and redo call the unit's Do inside a block update of
 * the active edit handler. Parent-unit calls return E_NOTIMPL, and while disabled the query, undo
 * and redo methods return E_UNEXPECTED.
 */
namespace Devart.Shell
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using Devart.Common;
    using Ole.UndoManager;
    using QWhale.Editor.TextSource;
    using QWhale.Syntax;
    using Devart.Shell.Internal;

    /// <summary>
    /// Undo manager class for text-based documents.
    /// </summary>
    public class TextUndoManager : IOleUndoManager
    {
        private bool FEnabled;
        private ITextSource FTextSource;
        /// <summary>
        /// Keys are boxed values of two different enum types, so UndoOperation.Break and
        /// UpdateReason.Break are separate entries that map to the same string.
        /// </summary>
        private Hashtable FResourceNameDictionary;
        /// <summary>
        /// Null when the source's active edit is not an EditHandler; every use is guarded.
        /// </summary>
        private EditHandler FEditHandler;
        /// <summary>
        /// These lists are reused: each enumeration clears and refills the same list object that an
        /// earlier enumerator was given.
        /// </summary>
        private List<IOleUndoUnit> FUndoUnits;
        private List<IOleUndoUnit> FRedoUnits;

        /// <summary>
        /// Initializes an instance of the <see cref="TextUndoManager"/> class.
        /// </summary>
        /// <param name="textUndo">The <see cref="IUndo"/> object of the text-based document.</param>
        public TextUndoManager(IUndo textUndo)
        {
            // The IUndo object must also be the ITextSource, or this cast throws.
            FTextSource = (ITextSource)textUndo;
            FUndoUnits = new List<IOleUndoUnit>();
            FRedoUnits = new List<IOleUndoUnit>();
            FEditHandler = FTextSource.ActiveEdit as EditHandler;
            FEnabled = true;
            FResourceNameDictionary = new Hashtable();
            FResourceNameDictionary[UndoOperation.Break] = TextEditorSR.UndoActionBreak;
            FResourceNameDictionary[UndoOperation.Delete] = TextEditorSR.UndoActionDelete;
            FResourceNameDictionary[UndoOperation.DeleteBlock] = TextEditorSR.UndoActionDeleteBlock;
            FResourceNameDictionary[UndoOperation.Insert] = TextEditorSR.UndoActionInsert;
            FResourceNameDictionary[UndoOperation.InsertBlock] = TextEditorSR.UndoActionInsertBlock;
            FResourceNameDictionary[UndoOperation.Unbreak] = TextEditorSR.UndoActionUnbreak;
            FResourceNameDictionary[UpdateReason.Break] = TextEditorSR.UndoActionBreak;
            FResourceNameDictionary[UpdateReason.Delete] = TextEditorSR.UndoActionDelete;
            FResourceNameDictionary[UpdateReason.DeleteBlock] = TextEditorSR.UndoActionDeleteBlock;
            FResourceNameDictionary[UpdateReason.Insert] = TextEditorSR.UndoActionInsert;
            FResourceNameDictionary[UpdateReason.InsertBlock] = TextEditorSR.UndoActionInsertBlock;
            FResourceNameDictionary[UpdateReason.Unbreak] = TextEditorSR.UndoActionUnbreak;
        }

        /// <inheritdoc />
        public int Open(IOleParentUndoUnit parentUndo)
        {
            return NativeMethods.E_NOTIMPL;
        }

        /// <inheritdoc />  
        public int Close(IOleParentUndoUnit parentUndo, bool fCommit)
        {
            return NativeMethods.E_NOTIMPL;
        }

        /// <inheritdoc />  
        public int Add(IOleUndoUnit undoUnit)
        {
            return NativeMethods.E_NOTIMPL;
        }

        /// <inheritdoc />  
        public int GetOpenParentState(out long state)
        {
            state = 0;
            return NativeMethods.E_NOTIMPL;
        }

        /// <inheritdoc />  
        public int DiscardFrom(IOleUndoUnit undoUnit)
        {
            // The given unit is ignored; both whole lists are cleared.
            FTextSource.ClearUndo();
            FTextSource.ClearRedo();
            return NativeMethods.S_OK;
        }

        /// <inheritdoc />
        public int UndoTo(IOleUndoUnit undoUnit)
        {
            if (!FEnabled)
                return NativeMethods.E_UNEXPECTED;
            // A null unit means the most recent group on the list.
            if (undoUnit == null)
                undoUnit = GetUndoUnit(FTextSource.UndoList, UndoState.Undo);
            if (undoUnit != null)
                return UndoOrRedoActionInternal(undoUnit);
            return NativeMethods.E_UNEXPECTED;
        }

        /// <inheritdoc />
        public int RedoTo(IOleUndoUnit undoUnit)
        {
            if (!FEnabled)
                return NativeMethods.E_UNEXPECTED;
            if (undoUnit == null)
                undoUnit = GetUndoUnit(FTextSource.RedoList, UndoState.Redo);
            if (undoUnit != null)
                return UndoOrRedoActionInternal(undoUnit);
            return NativeMethods.E_UNEXPECTED;
        }

        /// <inheritdoc />
        public int EnumUndoable(out IEnumOleUndoUnits undoUnits)
        {
            // The out value is set before the enabled check, so callers get a defined value on
            // every path.
            undoUnits = null;
            if (!FEnabled)
                return NativeMethods.E_UNEXPECTED;
            GetUndoUnits(FUndoUnits, FTextSource.UndoList, UndoState.Undo);
            undoUnits = new UndoUnitsEnumerator(FUndoUnits);
            return NativeMethods.S_OK;
        }

        /// <inheritdoc />
        public int EnumRedoable(out IEnumOleUndoUnits redoUnits)
        {
            redoUnits = null;
            if (!FEnabled)
                return NativeMethods.E_UNEXPECTED;
            GetUndoUnits(FRedoUnits, FTextSource.RedoList, UndoState.Redo);
            redoUnits = new UndoUnitsEnumerator(FRedoUnits);
            return NativeMethods.S_OK;
        }

        /// <inheritdoc />
        public int GetLastUndoDescription(out string undoDescription)
        {
            undoDescription = "";
            if (!FEnabled)
                return NativeMethods.E_UNEXPECTED;
            // Returns E_FAIL with an empty description when no group qualifies, for example when
            // undo is off in the options, the source is read-only or the list is empty.
            TextUndoUnit undoUnit = GetUndoUnit(FTextSource.UndoList, UndoState.Undo);
            if (undoUnit != null)
            {
                undoDescription = undoUnit.Name;
                return NativeMethods.S_OK;
            }
            return NativeMethods.E_FAIL;
        }

        /// <inheritdoc />
        public int GetLastRedoDescription(out string redoDescription)
        {
            redoDescription = "";
            if (!FEnabled)
                return NativeMethods.E_UNEXPECTED;
            TextUndoUnit undoUnit = GetUndoUnit(FTextSource.RedoList, UndoState.Redo);
            if (undoUnit != null)
            {
                redoDescription = undoUnit.Name;
                return NativeMethods.S_OK;
            }
            return NativeMethods.E_FAIL;
        }

        /// <inheritdoc />  
        public int Enable(bool fEnable)
        {
            FEnabled = fEnable;
            return NativeMethods.S_OK;
        }

        private int UndoOrRedoActionInternal(IOleUndoUnit undoUnit)
        {
            // The block update covers all of Do and is closed in finally even if Do throws.
            if (FEditHandler != null)
                FEditHandler.BeginBlockUpdate();
            try
            {
                return undoUnit.Do(this);
            }
            finally
            {
                if (FEditHandler != null)
                    FEditHandler.EndBlockUpdate();
            }
        }

        private bool CanInsertUndoUnit(IList<IUndoData> undoList)
        {
            // Requires all three conditions. A read-only source gives no units even when the list
            // has entries.
            return ((FTextSource.UndoOptions & UndoOptions.UndoEnabled) != UndoOptions.None) &&
                   (!FTextSource.ReadOnly) && (undoList.Count > 0);
        }

        /// <summary>
        /// Each GetUndoUnitInfo call returns the oldest entry of the group ending at k, and the
        /// next group ends just before it. For example, with entries [A, B, C] where C merges into
        /// B but not A, the first call returns B, then A, and the walk stops. Groups whose oldest
        /// entry has an Undefined reason are skipped, and sb is only reset after a unit is added.
        /// </summary>
        private void GetUndoUnits(List<IOleUndoUnit> undoUnits, IList<IUndoData> undoList, UndoState undoState)
        {
            undoUnits.Clear();
            if (CanInsertUndoUnit(undoList))
            {
                var k = undoList.Count - 1;
                UndoData undoData;
                UndoOperation undoOperation;
                UpdateReason undoReason;
                var sb = new StringBuilder();
                while ((k >= 0) && ((undoData = GetUndoUnitInfo(undoList, k, sb, out undoOperation, out undoReason)) != null))
                {
                    k = undoList.IndexOf(undoData) - 1;
                    if (undoData.Reason != UpdateReason.Undefined)
                    {
                        undoUnits.Add(new TextUndoUnit(undoData, GetUndoUnitName(undoData, sb, undoOperation, undoReason),
                                                       FTextSource, undoState));
                        sb.Length = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same walk as GetUndoUnits but returns at the first qualifying group, which is
        /// the newest one.
        /// </summary>
        private TextUndoUnit GetUndoUnit(IList<IUndoData> undoList, UndoState undoState)
        {
            var k = undoList.Count - 1;
            UndoData undoData;
            UndoOperation undoOperation;
            UpdateReason undoReason;
            var sb = new StringBuilder();
            if (CanInsertUndoUnit(undoList))
            {
                while ((k >= 0) && ((undoData = GetUndoUnitInfo(undoList, k, sb, out undoOperation, out undoReason)) != null))
                {
                    k = undoList.IndexOf(undoData) - 1;
                    if ((undoData != null) && (undoData.Reason != UpdateReason.Undefined))
                        return new TextUndoUnit(undoData, GetUndoUnitName(undoData, sb, undoOperation, undoReason), FTextSource, undoState);
                }
            }
            return null;
        }

        private string GetUndoUnitName(UndoData undoData, StringBuilder sb, UndoOperation undoOperation, UpdateReason undoReason)
        {
            // Compound groups are named by their entry's DataText. Other groups look up the reason
            // first, then the operation, and fall back to an empty string. Collected text is
            // appended in quotes; for example, Insert with "abc" gives the insert caption, a
            // space, then "abc" in quotes.
            if (undoData.CompoundGroupId > 0)
                return undoData.DataText;
            string s;
            if (FResourceNameDictionary.ContainsKey(undoReason))
                s = (string)FResourceNameDictionary[undoReason];
            else if (FResourceNameDictionary.ContainsKey(undoOperation))
                s = (string)FResourceNameDictionary[undoOperation];
            else
                s = string.Empty;
            if (sb.Length > 0)
                return $"{s} \"{sb.ToString()}\"";
            return s;
        }

        /// <summary>
        /// k stays one past the next entry to examine, and the last absorbed entry is returned. The
        /// first pass compares entry i with itself, so it is always absorbed and the result's index
        /// is at most i; this keeps the callers' loops moving down.
        /// </summary>
        private UndoData GetUndoUnitInfo(IList<IUndoData> undoList, int i, StringBuilder sb, out UndoOperation undoOperation, out UpdateReason undoReason)
        {
            UndoOptions undoOptions = FTextSource.UndoOptions;
            UndoData undoData = undoList[i] as UndoData;
            UpdateReason tmpReason = undoData.Reason;
            bool isCharOperation = undoData.Operation == UndoOperation.CharOther;
            int id = undoData.CompoundGroupId;
            bool nCopy = (undoData.UndoFlag & UndoFlags.NCopy) != UndoFlags.None;
            int updateCount;
            bool undoWhole;
            int k = i + 1;
            undoOperation = undoData.Operation;
            undoReason = undoData.Reason;
            while (k > 0)
            {
                undoData = undoList[k - 1] as UndoData;
                updateCount = undoData.UpdateCount;
                // Entries with a nonzero UpdateCount merge even when their reason or group
                // differs.
                if (((tmpReason != undoData.Reason) || (id != undoData.CompoundGroupId)) && (updateCount == 0))
                {
                    undoData = undoList[k] as UndoData;
                    break;
                }
                if (((undoData.UndoFlag & UndoFlags.NCopy) != UndoFlags.None) != nCopy)
                {
                    undoData = undoList[k] as UndoData;
                    break;
                }
                undoWhole = (undoData.UndoFlag & UndoFlags.UndoWhole) != UndoFlags.None;
                // A CharOther entry ends a group that did not start with CharOther.
                if ((undoData.Operation == UndoOperation.CharOther) && !isCharOperation)
                {
                    undoData = undoList[k] as UndoData;
                    break;
                }
                k--;
                // ConCat and Split never become the group's operation, and Undefined and
                // TextUpdate never become its reason; the oldest other value wins.
                if ((undoData.Operation != UndoOperation.ConCat) && (undoData.Operation != UndoOperation.Split))
                    undoOperation = undoData.Operation;
                if ((undoData.Reason != UpdateReason.Undefined) && (undoData.Reason != UpdateReason.TextUpdate))
                    undoReason = undoData.Reason;
                // The walk runs newest to oldest, so Insert text is prepended to keep reading
                // order. For example, typing "a" then "b" yields "b" first and then "ab". Delete
                // text is appended.
                if (undoData.CompoundGroupId == 0)
                {
                    if (undoData.Operation == UndoOperation.Delete)
                        sb.Append((string)undoData.Data);
                    else if (undoData.Operation == UndoOperation.Insert)
                        sb.Insert(0, undoData.DataText);
                }
                // An UndoWhole entry ends the group after being absorbed in two cases: when
                // UndoWholeOnSaveRelated is off and UpdateCount is zero or less, or when
                // UndoWholeOnNonCopyChange is on and the starting reason is Break or Unbreak.
                if (undoWhole && ((((undoOptions & UndoOptions.UndoWholeOnSaveRelated) == UndoOptions.None) && (updateCount <= 0)) ||
                   (((undoOptions & UndoOptions.UndoWholeOnNonCopyChange) != UndoOptions.None) && ((tmpReason == UpdateReason.Break) || (tmpReason == UpdateReason.Unbreak)))))
                {
                    break;
                }
            }
            return undoData;
        }
    }
}
