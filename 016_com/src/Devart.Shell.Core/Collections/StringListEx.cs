/*
 * A lock-guarded list of text lines that stores, for each line, its character offset from the
 * start of the whole text. For lines whose break differs from Environment.NewLine, it also stores
 * the actual break string. Reads run under a recursive reader-writer lock, and writes run under
 * its write lock, which also increments Version. Every insert, replace or remove recomputes
 * offsets from the changed line onward and raises a virtual notification hook. LoadStream splits
 * text on \r, \n and \r\n; Text and GetTextFragment rebuild it using the stored breaks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Devart.Shell.Common.Utils;

namespace Devart.Shell.Core.Collections
{
	public class StringListEx : IStringListEx
	{
		#region Struct

		/// <summary>
		/// Offset is the position of the line's first character in the whole text, counting all
		/// earlier lines and their breaks.
		/// </summary>
		private struct LineInfo
		{
			public readonly string Line;
			public readonly int Offset;

			public LineInfo(string line, int offset = 0)
			{
				Line = line;
				Offset = offset;
			}
		}

		#endregion

		#region Fields

		private int _updateCount;
		/// <summary>
		/// Maps a line index to the break that follows it, only when that break is not
		/// Environment.NewLine; null means every line uses Environment.NewLine.
		/// </summary>
		private Dictionary<int, string> _breaks;

		#endregion

		public StringListEx()
		{
		}

		public StringListEx(IStringListEx source)
		{
			CopyBreaks(source);
		}

		#region IStringListEx Members

		/// <summary>
		/// Incremented on every ProcessWrite call, even one that changes nothing, such as Remove of
		/// an absent item.
		/// </summary>
		public int Version { get; private set; }

		/// <summary>
		/// A single empty line also counts as empty, since loading empty text still adds one ""
		/// line.
		/// </summary>
		public bool IsEmpty => Count == 0 || Count == 1 && string.IsNullOrEmpty(this[0]);

		public string Text
		{
			get
			{
				return ProcessRead(() => GetTextFragmentInternal(Point.Empty, GetLastLinePosition()));
			}
			set
			{
				if (value == null)
					Clear();
				else
					using (var reader = new StringReader(value))
						LoadStream(reader);
			}
		}

		/// <summary>
		/// Offset of the end of the last line, i.e. all characters including breaks: lines "ab" and
		/// "c" joined by "\r\n" give 4 + 1 = 5.
		/// </summary>
		public int TextLength => ProcessRead(() => GetOffsetInternal(GetLastLinePosition()));

		public bool IsReadOnly => false;

		private Point GetLastLinePosition()
		{
			var lineIndex = Count - 1;
			return lineIndex < 0 ? Point.Empty : new Point(this[lineIndex].Length, lineIndex);
		}

		public void Clear()
		{
			ProcessWrite(ExecuteClear);
		}

		public string GetLineBreak(int line)
		{
			// Lines with no recorded break use Environment.NewLine.
			return ProcessRead(() => _breaks != null && _breaks.Count != 0 && _breaks.TryGetValue(line, out string res) ? res : Environment.NewLine);
		}

		public int GetOffset(Point textPos)
		{
			return ProcessRead(() => GetOffsetInternal(textPos));
		}

		public string GetTextFragment(Point start, Point end)
		{
			return ProcessRead(() => GetTextFragmentInternal(start, end));
		}

		public bool LoadFile(string fileName, Encoding encoding)
		{
			using (var file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				return LoadStream(file, encoding);
		}

		public bool LoadFile(string fileName)
		{
			return LoadFile(fileName, FileUtils.GetFileEncoding(fileName));
		}

		public bool LoadStream(Stream stream, Encoding encoding)
		{
			using (var reader = new StreamReader(stream, encoding))
				return LoadStream(reader);
		}

		public bool LoadStream(Stream stream)
		{
			return LoadStream(stream, Encoding.Default);
		}

		/// <summary>
		/// Reads 4096-character blocks; a break character only sets hasBreak, and the line is
		/// emitted on the next character, so \r followed by \n counts as one break even across a
		/// block boundary.
		/// </summary>
		public bool LoadStream(TextReader reader)
		{
			ProcessWrite(
				() =>
				{
					Clear();

					var buffer = new char[_bufferSize];
					var lastLineBuilder = new StringBuilder();

					int num;
					var start = 0;
					var hasBreak = false;

					var breakBegin = '\0';

					var byteOffset = 0;

					OnAllLinesRemove();

					while ((num = reader.ReadBlock(buffer, 0, buffer.Length)) != 0)
					{
						for (var i = 0; i < num; i++)
						{
							if (hasBreak)
							{
								hasBreak = false;

								// The break character sat at i - 1, so the line ends at i - 2; at
								// i = 0 this is negative and only the carried-over text in the
								// builder is used.
								var line = ExtractLine(buffer, lastLineBuilder, start, i - 2);
								_lines.Add(new LineInfo(line, byteOffset));
								OnLineAdd(_lines.Count - 1);

								// For \r\n the \n belongs to the break, so start skips it and
								// continue stops it from opening a new break; otherwise the
								// current character begins the next line and is tested below, so
								// "\n\n" yields an empty line.
								if (breakBegin == '\r' && buffer[i] == '\n')
								{
									if (Environment.NewLine.Length != 2)
										AddBreak(_lines.Count - 1, "\r\n");

									// Offset advances by line length plus break length, so each
									// stored Offset equals the characters before that line.
									byteOffset += line.Length + 2;

									start = i + 1;
									breakBegin = '\0';
									continue;
								}
								else
								{
									if (Environment.NewLine != breakBegin.ToString())
										AddBreak(_lines.Count - 1, breakBegin.ToString());

									byteOffset += line.Length + 1;

									start = i;
									breakBegin = '\0';
								}
							}

							if (buffer[i] == '\n' || buffer[i] == '\r')
							{
								hasBreak = true;
								breakBegin = buffer[i];
							}
						}

						// Characters from start to the block's end, minus a pending break
						// character: num = 4096, start = 4090 with hasBreak carries 5.
						var lastLineLength = Math.Max(0, (num - start) - (hasBreak ? 1 : 0));
						lastLineBuilder.Append(buffer, start, lastLineLength);
						start = 0;
					}

					Add(lastLineBuilder.ToString());

					// A break pending at end of input closes the buffered line, so an empty final
					// line follows; "a\n" gives "a" and "".
					if (hasBreak)
					{
						if (Environment.NewLine != breakBegin.ToString())
							AddBreak(_lines.Count - 1, breakBegin.ToString());

						Add(string.Empty);
					}

					return true;
				});

			return true;
		}

		public bool SaveFile(string fileName, Encoding encoding)
		{
			using (var file = new FileStream(fileName, FileMode.Create))
				return SaveStream(file, encoding);
		}

		public bool SaveFile(string fileName)
		{
			return SaveFile(fileName, Encoding.Default);
		}

		public bool SaveStream(Stream stream, Encoding encoding)
		{
			using (var writer = new StreamWriter(stream, encoding))
				return SaveStream(writer);
		}

		public bool SaveStream(Stream stream)
		{
			return SaveStream(stream, Encoding.Default);
		}

		public bool SaveStream(TextWriter writer)
		{
			writer.Write(Text);
			return true;
		}

		#endregion

		#region Implementation

		protected void CopyBreaks(IStringListEx source)
		{
			// Another StringListEx's dictionary is copied directly; otherwise each line's break is
			// queried and only non-default ones are kept.
			if (source is StringListEx stringList && stringList._breaks != null)
				_breaks = new Dictionary<int, string>(stringList._breaks);
			else
			{
				for (var i = 0; i < source.Count; i++)
				{
					var lineBreak = source.GetLineBreak(i);
					if (lineBreak != Environment.NewLine)
						AddBreak(i, lineBreak);
				}
			}
		}

		/// <summary>
		/// Holds the write lock until EndUpdate; ProcessWrite sees IsWriteLockHeld and skips
		/// acquiring, so all writes between the pair run under this one lock. Calls must pair on
		/// the same thread.
		/// </summary>
		public void BeginUpdate()
		{
			_lockSlim.EnterWriteLock();
			_updateCount++;
		}

		public void EndUpdate()
		{
			_updateCount--;
			_lockSlim.ExitWriteLock();
		}

		private void AddBreak(int pos, string br)
		{
			if (_breaks == null)
				_breaks = new Dictionary<int, string>();
			_breaks[pos] = br;
		}

		private bool ExecuteClear()
		{
			_lines.Clear();
			// Resetting Capacity releases the backing array of a large list.
			_lines.Capacity = 4;
			if (_breaks != null)
			{
				_breaks.Clear();
				_breaks = null;
			}
			OnClear();
			return true;
		}

		private string GetTextFragmentInternal(Point start, Point end)
		{
			// An empty or reversed range yields "".
			if (end.Y < start.Y || end.Y == start.Y && end.X <= start.X)
				return string.Empty;

			// An end past the last line is clamped to the end of the last line.
			var lastLineIndex = Math.Min(end.Y, Count - 1);

			// Corrects value for possible [y][GT/x] position
			if (end.Y >= Count)
				end.X = this[lastLineIndex].Length;

			var res = CreateStringBuilder(start, end);
			for (var currLineIndex = start.Y; currLineIndex <= lastLineIndex; currLineIndex++)
			{
				var line = this[currLineIndex];

				if (currLineIndex == start.Y || currLineIndex == lastLineIndex)
				{
					var first = currLineIndex == start.Y ? start.X : 0;
					// The first line starts at start.X and the last ends at end.X capped to its
					// length; for line "hello", start (1,0) and end (4,0) give Substring(1, 3) =
					// "ell".
					var count = currLineIndex == lastLineIndex ? Math.Min(end.X, line.Length) - first : line.Length - first;

					Debug.Assert(line.Length >= first);
					Debug.Assert(line.Length >= first + count);

					res.Append(line.Substring(first, count));
				}
				else
					res.Append(line);

				// Breaks go between lines, never after the last included line.
				if (currLineIndex < lastLineIndex)
					res.Append(GetLineBreak(currLineIndex));
			}
			return res.ToString();
		}

		private int GetOffsetInternal(Point textPos)
		{
			if (Count == 0)
				return 0;

			// X is clamped to the line length; a Y past the end gives the end of the text.
			return textPos.Y < Count
					? _lines[textPos.Y].Offset + Math.Min(textPos.X, _lines[textPos.Y].Line.Length)
					: _lines[Count - 1].Offset + _lines[Count - 1].Line.Length;
		}



		/// <summary>
		/// When the builder holds the start of a line carried from earlier blocks, the rest is
		/// appended from the block's beginning and the builder is cleared for the next line; an end
		/// below start adds nothing.
		/// </summary>
		private string ExtractLine(char[] buffer, StringBuilder builder, int start, int end)
		{
			if (builder.Length == 0)
				return end - start < 0 ? string.Empty : new string(buffer, start, end - start + 1);
			else
			{
				if (end - start >= 0)
					builder.Append(buffer, 0, end - start + 1);

				var result = builder.ToString();
				builder.Clear();

				return result;
			}
		}

		#endregion

		#region Notification system

		protected virtual void OnClear()
		{
		}

		protected virtual void OnLineChange(int line)
		{
		}

		protected virtual void OnLineAdd(int line)
		{
		}

		protected virtual void OnLineRemove(int line)
		{
		}

		protected virtual void OnAllLinesRemove()
		{
		}

		#endregion Notification system

		#region IList<string> Members

		private readonly List<LineInfo> _lines = new List<LineInfo>();
		private readonly int _bufferSize = 4096;
		private readonly ReaderWriterLockSlim _lockSlim = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		/// <summary>
		/// The recursive lock lets reads nest, e.g. Contains calling IndexOf, and run inside a held
		/// write lock.
		/// </summary>
		private TRes ProcessRead<TRes>(Func<TRes> func)
		{
			_lockSlim.EnterReadLock();
			try
			{
				return func();
			}
			finally
			{
				_lockSlim.ExitReadLock();
			}
		}

		private TRes ProcessWrite<TRes>(Func<TRes> func)
		{
			// Acquires only when this thread lacks the write lock, so nested writes such as Remove
			// calling RemoveAt or LoadStream calling Clear reuse it; it spins on
			// TryEnterWriteLock(0) until it succeeds.
			var isLocktoo = !_lockSlim.IsWriteLockHeld;
			if (isLocktoo)
			{
				while (!_lockSlim.TryEnterWriteLock(0)) ;
			}
			try
			{
				Version++;
				return func();
			}
			finally
			{
				if (isLocktoo)
				{
					_lockSlim.ExitWriteLock();
				}
			}
		}

		public int Count => _lines.Count;

		public string this[int index]
		{
			get
			{
				_lockSlim.EnterReadLock();
				try
				{
					return _lines[index].Line;
				}
				finally
				{
					_lockSlim.ExitReadLock();
				}
			}
			set
			{
				ProcessWrite(
					() =>
					{
						_lines[index] = new LineInfo(value);
						InvalidateOffsets(index);
						OnLineChange(index);
						return true;
					});
			}
		}

		public object Clone()
		{
			return ProcessRead(
				() =>
				{
					// Creates the runtime type through its parameterless constructor, then copies
					// the lines with their offsets and the breaks.
					var res = (StringListEx) Activator.CreateInstance(GetType());
					res._lines.AddRange(_lines.Select(f => new LineInfo(f.Line, f.Offset)));
					if (_breaks != null)
						res._breaks = new Dictionary<int, string>(_breaks);
					return res;
				});
		}

		public int IndexOf(string item)
		{
			return ProcessRead(() => _lines.FindIndex(f => f.Line == item));
		}

		public void Insert(int index, string item)
		{
			ProcessWrite(
				() =>
				{
					_lines.Insert(index, new LineInfo(item));
					InvalidateOffsets(index);
					OnLineAdd(index);
					return true;
				});
		}

		private void InvalidateOffsets(int index)
		{
			if (_lines.Count == 0 || index < 0)
				return;
			for (var i = index == 0 ? 1 : index; i < _lines.Count; i++)
				_lines[i] = new LineInfo(_lines[i].Line, _lines[i - 1].Offset + _lines[i - 1].Line.Length + GetLineBreak(i - 1).Length);
		}

		public void RemoveAt(int index)
		{
			ProcessWrite(
				() =>
				{
					_lines.RemoveAt(index);
					if (index == 0 && _lines.Count > 0)
						_lines[0] = new LineInfo(_lines[0].Line);
					InvalidateOffsets(Math.Max(index - 1, 0));
					OnLineRemove(index);
					return true;
				});
		}

		public void Add(string item)
		{
			ProcessWrite(
				() =>
				{
					_lines.Add(new LineInfo(item));
					InvalidateOffsets(_lines.Count - 1);
					OnLineAdd(_lines.Count - 1);
					return true;
				});
		}

		public void AddRange(IEnumerable<string> items)
		{
			ProcessWrite(
				() =>
				{
					foreach (string item in items)
					{
						_lines.Add(new LineInfo(item));
						InvalidateOffsets(_lines.Count - 1);
						OnLineAdd(_lines.Count - 1);
					}
					return true;
				});
		}

		public bool Contains(string item)
		{
			return ProcessRead(() => IndexOf(item) >= 0);
		}

		public void CopyTo(string[] array, int arrayIndex)
		{
			ProcessRead(
				() =>
				{
					for (var i = 0; i < _lines.Count; i++)
						array[arrayIndex + i] = _lines[i].Line;
					return true;
				});
		}

		public bool Remove(string item)
		{
			return ProcessWrite(
				() =>
				{
					var index = IndexOf(item);
					if (index >= 0)
					{
						RemoveAt(index);
						return true;
					}
					return false;
				});
		}

		public IEnumerator<string> GetEnumerator()
		{
			return _lines.Select(f => f.Line).GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public ReadLockToken ReadLock()
		{
			return new ReadLockToken(_lockSlim);
		}

		public WriteLockToken WriteLock()
		{
			return new WriteLockToken(_lockSlim);
		}

		/// <summary>
		/// Takes no lock; an index at or past Count gives "".
		/// </summary>
		public string GetLineWithNoLock(int index)
		{
			return index < _lines.Count ? _lines[index].Line : string.Empty;
		}

		#endregion

		#region Extensions

		/// <summary>
		/// Capacity is the fragment length from the two offsets; if that is negative, the exception
		/// is rethrown with the positions, offsets and line count in its message.
		/// </summary>
		private StringBuilder CreateStringBuilder(Point start, Point end)
		{
			var textLength = GetOffsetInternal(end);
			var startPos = GetOffsetInternal(start);

			try
			{
				return new StringBuilder(textLength - startPos);
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new ArgumentOutOfRangeException(e.ParamName, $"{e.Message}\r\n\r\nRows Count: {Count}\r\nStart: {start}\r\nStart Offset: {startPos}\r\nEnd: {end}\r\nEnd Offset: {textLength}");
			}
		}

		#endregion
	}
}
