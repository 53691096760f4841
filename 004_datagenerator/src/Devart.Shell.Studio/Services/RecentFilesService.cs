using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Devart.Shell.Studio
{
	public class RecentFilesService : IRecentFilesService
	{
		private const string RootElement = "RecentFiles";
		private const string FileElement = "File";

		private readonly string fileName;
		private readonly int maxCount;
		private readonly List<string> files = new List<string>();

		public RecentFilesService(string fileName, int maxCount = 24)
		{
			if (maxCount < 1)
			{
				throw new ArgumentOutOfRangeException(nameof(maxCount));
			}
			this.fileName = fileName;
			this.maxCount = maxCount;
		}

		public string[] RecentFiles
		{
			get { return files.ToArray(); }
		}

		public event EventHandler Changed;

		public void Add(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException(nameof(fileName));
			}
			string path = Path.GetFullPath(fileName);
			files.RemoveAll(f => string.Equals(f, path, StringComparison.OrdinalIgnoreCase));
			files.Insert(0, path);
			if (files.Count > maxCount)
			{
				files.RemoveRange(maxCount, files.Count - maxCount);
			}
			OnChanged();
		}

		public void Remove(string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}
			string path = Path.GetFullPath(fileName);
			if (files.RemoveAll(f => string.Equals(f, path, StringComparison.OrdinalIgnoreCase)) > 0)
			{
				OnChanged();
			}
		}

		public void Load()
		{
			files.Clear();
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return;
			}
			try
			{
				XDocument document = XDocument.Load(fileName);
				files.AddRange(document.Root.Elements(FileElement)
					.Select(e => e.Value)
					.Where(f => !string.IsNullOrEmpty(f))
					.Distinct(StringComparer.OrdinalIgnoreCase)
					.Take(maxCount));
			}
			catch (Exception ex) when (ex is System.Xml.XmlException || ex is IOException || ex is UnauthorizedAccessException)
			{
				ServiceManager.TraceException(this, ex);
			}
		}

		public void Unload()
		{
			if (string.IsNullOrEmpty(fileName))
			{
				return;
			}
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(fileName)));
				new XDocument(new XElement(RootElement, files.Select(f => new XElement(FileElement, f)))).Save(fileName);
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
			{
				ServiceManager.TraceException(this, ex);
			}
		}

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
