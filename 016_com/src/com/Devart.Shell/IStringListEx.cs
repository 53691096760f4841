using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using Devart.Shell.Core.Collections;

namespace Devart.Shell
{
	public interface IStringListEx : IList<string>, ICloneable
	{
		int Version { get; }

		bool IsEmpty { get; }

		string Text { get; set; }

		int TextLength { get; }

		string GetLineBreak(int line);

		int GetOffset(Point textPos);

		string GetTextFragment(Point start, Point end);

		bool LoadFile(string fileName, Encoding encoding);

		bool LoadFile(string fileName);

		bool LoadStream(Stream stream, Encoding encoding);

		bool LoadStream(Stream stream);

		bool LoadStream(TextReader reader);

		bool SaveFile(string fileName, Encoding encoding);

		bool SaveFile(string fileName);

		bool SaveStream(Stream stream, Encoding encoding);

		bool SaveStream(Stream stream);

		bool SaveStream(TextWriter writer);

		ReadLockToken ReadLock();

		WriteLockToken WriteLock();

		string GetLineWithNoLock(int index);
	}
}
