/*
 * Copies another string list either into memory or, when its text exceeds about 1 MiB as UTF-16,
 * into a temporary file of length-prefixed strings. A file-backed copy holds no lines until Open
 * reads them back, and Release deletes the file. Line breaks are copied in both cases.
 */
using System.IO;
using System.Text;
using Devart.Shell.Common.Utils;

namespace Devart.Shell.Core.Collections
{
	public class MemoryMappedStringList : StringListEx
	{
		/// <summary>
		/// Byte threshold (1 MiB) compared against twice the source's character count, i.e. its
		/// UTF-16 size; also used as the file stream's buffer size.
		/// </summary>
		private const int MemoryMappingSizeThreshold = 1048576;

		private FileStream _stream;

		/// <summary>
		/// Number of strings written to the file, so Open knows how many to read back.
		/// </summary>
		private int _count;

		private readonly Encoding _encoding = Encoding.Unicode;

		public MemoryMappedStringList()
		{
		}

		public MemoryMappedStringList(IStringListEx source) : base(source)
		{
			_count = source.Count;
			if (_count > 0)
			{
				// For example, 600,000 characters give 1,200,000 bytes, above 1,048,576, so the
				// lines go to a file and this list stays empty until Open.
				if (source.TextLength * 2 > MemoryMappingSizeThreshold)
				{
					var fileName = FileUtils.GetUniqueFileNameInTempDirectory("parse");

					ToFile(source, fileName);
				}
				else
					ToMemory(source);
			}
		}

		private void ToMemory(IStringListEx source)
		{
			foreach (var s in source)
				Add(s);

			CopyBreaks(source);
		}

		/// <summary>
		/// Reads back _count strings in the order ToFile wrote them and appends each one; does
		/// nothing for an in-memory copy.
		/// </summary>
		public void Open()
		{
			if (_stream != null)
			{
				_stream.Seek(0, SeekOrigin.Begin);
				using (var reader = new BinaryReader(_stream, _encoding))
					for (var i = 0; i < _count; i++)
						Add(reader.ReadString());
			}
		}

		/// <summary>
		/// Deletes the temporary file by the stream's name; any exception from the delete is
		/// swallowed.
		/// </summary>
		public void Release()
		{
			if (_stream != null)
			{
				try
				{
					File.Delete(_stream.Name);
				}
				catch { }
			}
		}

		private void ToFile(IStringListEx source, string fileName)
		{
			// CreateNew throws if a file of that name already exists.
			_stream = new FileStream(fileName, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.ReadWrite,
				MemoryMappingSizeThreshold, false);

			var writer = new BinaryWriter(_stream, _encoding);
			foreach (var s in source)
				writer.Write(s);

			_stream.Flush();
		}
	}
}
