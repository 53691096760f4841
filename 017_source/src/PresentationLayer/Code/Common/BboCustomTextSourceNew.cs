/*
 * Provides an editor text source and its line list. The actual text lives in an EventStringList,
 * while the base list holds items that read through to it by index. CustomTextSource adds block
 * insertion: the first pasted line is spliced into the caret line, the other lines are inserted
 * below, and undo and caret movement follow. CustomTextStrings keeps the two lists aligned.
 * Inserts and removals subscribe to the inner list's line events only for the duration of the
 * call, then add or drop a base item and shift the indexes of the items after it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using QWhale.Editor;
using QWhale.Editor.TextSource;
using QWhale.Syntax;
using Devart.Shell;
using Devart.Shell.Core.Collections;
using NewFileUtils = Devart.Shell.Common.Utils.FileUtils;

namespace Devart.Shell.LanguageService
{
	public class CustomTextSource : TextSource
	{
		public UpdateReason UpdateReason { get { return reason; } }
	
		#region TextSource
		
		/// <summary>
		/// Always reports 0 and ignores assignment; SingleLineMode below likewise stays false.
		/// </summary>
		public override int MaxLength
		{
			get { return 0; }
			set { }
		}
		
		public override bool SingleLineMode
		{
			get { return false; }
			set { }
		}
		
		public override ITextStrings CreateTextStrings(ITextSource source)
		{
			return new CustomTextStrings(source);
		}
		
		/// <summary>
		/// Must be balanced by FinishCompoundAction, which ends the group operation started here.
		/// </summary>
		public void StartCompoundAction(string name)
		{
			BeginGroupOperation(name);
		}
		
		public void FinishCompoundAction()
		{
			EndGroupOperation();
		}
		#endregion
		
		#region Commands

		#region Paste

		/// <summary>
		/// The text is split into lines and inserted without selecting the result.
		/// </summary>
		public override bool InsertBlock(string text)
		{
			var strings = StringItem.GetLines(text);
			return InsertBlockInternal(strings, false);
		}
		
		public override bool NeedReparseText()
		{
			return false;
		}
		
		/// <summary>
		/// Returns false, changing nothing, when the source or caret position is read-only or the
		/// line sequence is empty. InsertString splices the first line into the caret line and
		/// returns the text that stood right of the caret. Later lines are inserted as new lines
		/// below, and that tail is appended to the last one. Example: with the caret at column 2 of
		/// "abcd", inserting "X" and "Y" gives "abX" and "Ycd", and len becomes 1 plus the newline
		/// length plus 1.
		/// </summary>
		protected override bool InsertBlockInternal(IEnumerable<string> strings, bool select)
		{
			if (ReadOnly || (PositionIsReadonly(Position)))
				return false;
			
			BeginUpdate(UpdateReason.InsertBlock);
			// The counter stays raised for the whole insertion; the finally block lowers it on
			// every exit, including the early return for an empty sequence.
			stringsUpdateCount++;
			try
			{
				Point start = Position;
				string s = string.Empty, lastString = string.Empty;
				int count = 0;
				int len = 0;
				int newLineLen = Environment.NewLine.Length;
				foreach (string item in strings)
				{
					s = item;
					if (++count == 1) //первую строку вставляем к тому что уже есть
					{
						lastString = InsertString(ref s, out len);
					}
					else //остальные добавляем
					{
						Lines.Insert(Position.Y + count - 1, item);
					    len += newLineLen + item.Length;
					}
				}
				
				if (count == 0)
					return false;
				
				Lines[Position.Y + count - 1] += lastString;
				// The undo entry stores the inserted length, newlines included, in X and the
				// number of extra lines in Y.
				AddUndo(UndoOperation.InsertBlock, new Point(len, count - 1));
				
				LinesChanged(Position.Y, int.MaxValue, true);
				
				// With one line, the caret advances by the inserted length, including any padding
				// added to s by reference. With several lines, it goes down count-1 lines to the
				// end of the last inserted line.
				OnPositionChanged(s.Length, count - 1);
				
				if (select)
				{
					State |= NotifyState.SelectBlock;
					selectBlockRect = new Rectangle(start, new Size(Position.X - start.X, Position.Y - start.Y));
				}
				
				return true;
			}
			finally
			{
				stringsUpdateCount--;
				EndUpdate();
			}
		}
		
		/// <summary>
		/// x and y describe a relative move. When y is above zero, x arrives as an absolute column
		/// and becomes a delta here: ending at column 3 from column 7 gives -4. Navigation is
		/// skipped during an undo when UndoNavigations is set. In any other undo it runs with undo
		/// recording disabled.
		/// </summary>
		void OnPositionChanged(int x, int y)
		{
			if (y > 0)
				x -= Position.X;
			
			PositionChanged(UpdateReason.InsertBlock, x, y);
			
			if (UndoNavigations && State.HasFlag(NotifyState.Undo))
				return;
				
			if ((State & NotifyState.Undo) != 0)
			{
				DisableUndo();
				try
				{
					Navigate(x, y);
				}
				finally
				{
					EnableUndo();
				}
			}
			else
			{
				Navigate(x, y);
			}
		}
		
		/// <summary>
		/// Splices newString at the caret and returns the part of the line that was right of the
		/// caret, or an empty string when the caret is at or past the line end. A caret past the
		/// end is first moved to the line end and the gap is filled with indent text prefixed to
		/// newString, so newString and newLen include that padding.
		/// </summary>
		string InsertString(ref string newString, out int newLen)
		{
			EnsurePosInsideText();
			string line = Lines[Position.Y];
			int len = line.Length;
			int pos = Position.X;
			
			if (pos > len) //если за пределами строки добавляем табуляции, чтобы дело двигалось
			{
				string insert = Lines.GetIndentString(pos - len, Lines.TabPosToPos(line, len));
				newString = insert + newString;
				MoveTo(len, Position.Y);
				pos = len;
			}

		    newLen = newString.Length;

			string lastString = Lines[Position.Y];
			string result = string.Empty;
			if (pos < lastString.Length)
			{
				result = lastString.Substring(pos, lastString.Length - pos);
				Lines[Position.Y] = lastString.Substring(0, pos) + newString;
			}
			else
			{
				Lines[Position.Y] = lastString + newString;
			}
			return result;
		}
		
		#endregion
		
		#endregion
	}
	
	public class CustomTextStrings : TextStrings, IStringListEx, ICloneable, IColorizableStringItems
	{
		public CustomTextStrings(ITextSource textSource)
			: base(textSource)
		{
			innerList = new EventStringList();

			// The list starts with one empty line rather than none.
			Add(string.Empty);
		}

		/// <summary>
		/// Holds the real line strings; base items refer to them by index.
		/// </summary>
		protected readonly EventStringList innerList;
		#region IStringList Members
		
		public ITextSourceEventsProvider Events
		{
			get { return innerList; }
		}
		
		public int Version
		{
			get { return innerList.Version; }
		}
		
		public bool IsEmpty
		{
			get { return innerList.IsEmpty; }
		}

        public override string Text
        {
            get { return innerList.Text; }
            set { base.Text = value; }
        }
        
		public int TextLength
		{
			get { return innerList.TextLength; }
		}
		
		/// <summary>
		/// The insert handler is attached only for this call, so the base item is added in response
		/// to the inner list's insert event.
		/// </summary>
		public override void Add(string item)
		{
			innerList.LineInserted += OnParentInsert;
			try
			{
				innerList.Add(item);
			}
			finally
			{
				innerList.LineInserted -= OnParentInsert;
			}
		}

		/// <summary>
		/// The value goes into the inner list, and the base receives only its index as a string.
		/// For example, with three lines present, the new line lands at index 3 and the base gets
		/// "3". CreateStringItem maps such numeric strings to items reading that inner line.
		/// </summary>
		protected override int AddData(string value, short[] colorData)
		{
			var idx = innerList.Count;
			innerList.Add(value);
			
			return base.AddData(idx.ToString(), colorData);
		}
		
		public override void Assign(ITextStrings source)
		{
		}
		
		/// <summary>
		/// The file's encoding is detected before loading.
		/// </summary>
		public override bool LoadFile(string fileName)
		{
		    var encoding = NewFileUtils.GetFileEncoding(fileName);
		    return LoadFile(fileName, encoding);
		}
		
		/// <summary>
		/// The inner list reads the whole stream, then the base list is cleared and refilled with
		/// one read-through item per inner line. Any exception returns false, and the finally block
		/// still ends both updates, in reverse order of their start.
		/// </summary>
		public override bool LoadStream(TextReader reader, IStringImport importer)
		{
            Source?.BeginUpdate(UpdateReason.Load);
            BeginUpdate();
			try
			{
				innerList.LoadStream(reader);
				base.Clear();
				for (int i = 0; i < innerList.Count; i++)
					list.Add(new InnerListStringItem(innerList, i));
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				EndUpdate();
				Source?.EndUpdate();
			}
		}
		
		/// <summary>
		/// Leaves a single empty line, the same state as after construction.
		/// </summary>
		public override void Clear()
		{
			BeginUpdate();
			try
			{
				innerList.Clear();
				base.Clear();
				Add(string.Empty);
			}
			finally
			{
				EndUpdate();
			}
		}
		
		/// <summary>
		/// A string that parses as an integer is taken as an inner-list index, so the item reads
		/// that line; any other string becomes a plain StringItem holding the text.
		/// </summary>
		public override IStringItem CreateStringItem(string s)
		{
			int k;
			if (int.TryParse(s, out k))
				return new InnerListStringItem(innerList, k);
			return new StringItem(s);
		}
		
		public string GetLineBreak(int line)
		{
			return innerList.GetLineBreak(line);
		}
		
		public int GetOffset(Point textPos)
		{
			return innerList.GetOffset(textPos);
		}
		
		public string GetTextFragment(Point start, Point end)
		{
			return innerList.GetTextFragment(start, end);
		}
		
		/// <summary>
		/// As with Add, the handler is attached only for this call; OnParentInsert inserts the
		/// matching base item and renumbers the items after it.
		/// </summary>
		public override void Insert(int index, string item)
		{
			BeginUpdate();
			innerList.LineInserted += OnParentInsert;
			try
			{
				innerList.Insert(index, item);
			}
			finally
			{
				innerList.LineInserted -= OnParentInsert;
				EndUpdate();
			}
		}
		
		/// <summary>
		/// OnParentRemove drops the matching base item and shifts the indexes of the following
		/// items down by one.
		/// </summary>
		public override void RemoveAt(int index)
		{
			BeginUpdate();
			innerList.LineRemoved += OnParentRemove;
			try
			{
				innerList.RemoveAt(index);
			}
			finally
			{
				innerList.LineRemoved -= OnParentRemove;
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Loads the text, moves the caret to the start and flags a line-count change, then marks
		/// every line as changed. The source update encloses the list update.
		/// </summary>
		public override void SetTextAndData(string text, string data)
		{
		    Source?.BeginUpdate(UpdateReason.Load);
			BeginUpdate();
			try
			{
				LoadText(text);
				if (Source != null)
				{
					Source.MoveTo(0, 0);
					Source.State |= NotifyState.CountChanged;
				}
				Changed(0, int.MaxValue);
			}
			finally
			{
				EndUpdate();
				Source?.EndUpdate();
			}
		}
		
		/// <summary>
		/// Null or empty text leaves just the single empty line that Clear creates. Otherwise that
		/// line is given the first inner line's text, and one read-through item is appended for
		/// each remaining inner line.
		/// </summary>
		void LoadText(string text)
		{
			if (String.IsNullOrEmpty(text))
			{
				Clear();
				return;
			}

		    Clear();
		    innerList.LoadStream(new StringReader(text));
		    list[0].String = innerList[0];
			for (int i = 1; i < innerList.Count; i++)
				list.Add(new InnerListStringItem(innerList, i));
		}
		
		#region Read\WriteLock
		public ReadLockToken ReadLock()
		{
			return innerList.ReadLock();
		}
		
		public WriteLockToken WriteLock()
		{
			return innerList.WriteLock();
		}
		
		public string GetLineWithNoLock(int index)
		{
		    return innerList.GetLineWithNoLock(index);
		}
		#endregion
		
		/// <summary>
		/// Adds delta to the Index of every base item from fromIndex to the end. Every item in that
		/// span must be an InnerListStringItem, or the cast throws.
		/// </summary>
		protected virtual void SyncList(int fromIndex, int delta)
		{
			for (int i = fromIndex; i < this.Count; i++)
			{
				var kStr = (InnerListStringItem)list[i];
				kStr.Index += delta;
			}
		}
		
		#endregion
		#region IColorizableStringItems Members

		/// <summary>
		/// Each listed line loses its Parsed flag and is reparsed through the source, and then
		/// every editor on the source is repainted. Without a source nothing happens.
		/// </summary>
		public void Invalidate(IList<int> lineNumbers)
		{
			ITextSource src = Source;
			if (src == null)
				return;

			foreach (var line in lineNumbers)
			{
				GetItem(line).State &= ~ItemState.Parsed;
				src.ParseString(line);
			}
			foreach (ISyntaxEdit edit in src.Edits)
				edit.Invalidate();
		}
		#endregion
		#region ICloneable
		
		public object Clone()
		{
			return new CustomTextStrings(Source);
		}
		
		#endregion
		
		/// <summary>
		/// At the end of the list the base item is appended without renumbering; anywhere else it
		/// is inserted and later items shift up. For example, inserting at 1 in a three-line list
		/// adds item "1" and raises old items 1 and 2 to indexes 2 and 3.
		/// </summary>
		void OnParentInsert(int index)
		{
			if (index == Count)
			{
				base.Add(index.ToString());
				return;
			}
			base.Insert(index, index.ToString());
			SyncList(index + 1, +1);
		}
		
		void OnParentRemove(int index)
		{
			base.RemoveAt(index);
			SyncList(index, -1);
		}
	}

	/// <summary>
	/// A line item with no text of its own: String reads and writes the owner list at Index, and
	/// SyncList shifts Index when lines are inserted or removed above it.
	/// </summary>
	internal class InnerListStringItem : StringItem
	{
		private readonly StringListEx owner;
		private int index;

		public InnerListStringItem(StringListEx owner, int index)
			: base((string)null)
		{
			this.owner = owner;
			Index = index;
			// Runs after Index is set, because sizing the color data reads the line at Index.
			OnStringChanged();
		}

		public override string String
		{
			get { return owner[Index]; }
			set
			{
				// A null assignment is ignored and the stored line stays as it was.
				if (value != null)
				{
					owner[Index] = value;
					OnStringChanged();
				}
			}
		}

		public int Index
		{
			get { return index; }
			internal set { index = value; }
		}

		/// <summary>
		/// Color data is reallocated to the line's current length, and its previous contents are
		/// discarded.
		/// </summary>
		protected override void OnStringChanged()
		{
			textData = new short[String.Length];
		}
	}
}
