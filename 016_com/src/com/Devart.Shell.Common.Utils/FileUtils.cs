using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Devart.Shell.Common.Utils
{
	public static class FileUtils
	{
		private const int EncodingProbeSize = 64 * 1024;

		public static string PersonalFolder
		{
			get { return Environment.GetFolderPath(Environment.SpecialFolder.Personal); }
		}

		public static void ClearReadOnlyAttribute(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
				return;
			FileAttributes attributes = File.GetAttributes(fileName);
			if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
				File.SetAttributes(fileName, attributes & ~FileAttributes.ReadOnly);
		}

		public static string GetUniqueFileNameInTempDirectory(string prefix)
		{
			string tempPath = Path.GetTempPath();
			string fileName;
			do
			{
				fileName = Path.Combine(tempPath, string.Format(CultureInfo.InvariantCulture, "{0}_{1:N}.tmp", prefix, Guid.NewGuid()));
			}
			while (File.Exists(fileName));
			return fileName;
		}

		public static Encoding GetFileEncoding(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
				return Encoding.Default;
			byte[] buffer;
			using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				buffer = new byte[(int)Math.Min(stream.Length, EncodingProbeSize)];
				int read = 0;
				while (read < buffer.Length)
				{
					int count = stream.Read(buffer, read, buffer.Length - read);
					if (count <= 0)
						break;
					read += count;
				}
				if (read < buffer.Length)
					Array.Resize(ref buffer, read);
			}
			return GetEncoding(buffer);
		}

		public static Encoding GetEncoding(byte[] bytes)
		{
			if (bytes == null || bytes.Length == 0)
				return Encoding.Default;
			if (bytes.Length >= 4 && bytes[0] == 0xFF && bytes[1] == 0xFE && bytes[2] == 0x00 && bytes[3] == 0x00)
				return Encoding.UTF32;
			if (bytes.Length >= 4 && bytes[0] == 0x00 && bytes[1] == 0x00 && bytes[2] == 0xFE && bytes[3] == 0xFF)
				return new UTF32Encoding(true, true);
			if (bytes.Length >= 3 && bytes[0] == 0xEF && bytes[1] == 0xBB && bytes[2] == 0xBF)
				return Encoding.UTF8;
			if (bytes.Length >= 2 && bytes[0] == 0xFF && bytes[1] == 0xFE)
				return Encoding.Unicode;
			if (bytes.Length >= 2 && bytes[0] == 0xFE && bytes[1] == 0xFF)
				return Encoding.BigEndianUnicode;
			if (IsUtf8WithoutSignature(bytes))
				return new UTF8Encoding(false);
			return Encoding.Default;
		}

		public static List<EncodingInfo> GetSystemEncodings(bool sorted)
		{
			var encodings = new List<EncodingInfo>(Encoding.GetEncodings());
			if (sorted)
				encodings.Sort((x, y) => string.Compare(x.DisplayName, y.DisplayName, StringComparison.CurrentCultureIgnoreCase));
			return encodings;
		}

		public static void DecomposePath(string path, out string folder, out string fileName)
		{
			folder = string.Empty;
			fileName = string.Empty;
			if (string.IsNullOrEmpty(path))
				return;
			int index = path.LastIndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
			if (index < 0)
			{
				fileName = path;
				return;
			}
			folder = path.Substring(0, index);
			if (folder.Length == 0 || (folder.Length == 2 && folder[1] == Path.VolumeSeparatorChar))
				folder = path.Substring(0, index + 1);
			fileName = path.Substring(index + 1);
		}

		public static char[] GetInvalidFileChars()
		{
			return Path.GetInvalidFileNameChars();
		}

		public static string GetInvalidCharsString(bool forPath)
		{
			char[] chars = forPath ? Path.GetInvalidPathChars() : Path.GetInvalidFileNameChars();
			return string.Join(" ", chars.Where(c => !char.IsControl(c)).Distinct().Select(c => c.ToString()));
		}

		public static bool IsFileOrFolderPathValid(string path)
		{
			if (string.IsNullOrWhiteSpace(path))
				return false;
			if (path.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;
			string root = Path.GetPathRoot(path) ?? string.Empty;
			string[] parts = path.Substring(root.Length).Split(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
			char[] invalidNameChars = Path.GetInvalidFileNameChars();
			foreach (string part in parts)
			{
				if (part.IndexOfAny(invalidNameChars) >= 0)
					return false;
			}
			try
			{
				Path.GetFullPath(path);
			}
			catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is PathTooLongException || ex is System.Security.SecurityException)
			{
				return false;
			}
			return true;
		}

		public static string ValidateDocumentName(string name)
		{
			if (string.IsNullOrEmpty(name))
				return name;
			char[] invalidChars = Path.GetInvalidFileNameChars();
			var builder = new StringBuilder(name.Length);
			foreach (char c in name)
				builder.Append(Array.IndexOf(invalidChars, c) >= 0 ? '_' : c);
			return builder.ToString().Trim();
		}

		public static string GetUniqueFileName(string fileName, string extension)
		{
			extension = extension ?? string.Empty;
			if (extension.Length > 0 && extension[0] != '.')
				extension = "." + extension;
			string result = fileName + extension;
			int counter = 1;
			while (File.Exists(result) || Directory.Exists(result))
			{
				counter++;
				result = string.Format(CultureInfo.InvariantCulture, "{0}_{1}{2}", fileName, counter, extension);
			}
			return result;
		}

		public static ValidatePathResult ValidatePath(ref string path, string defaultFolder, ValidatePathOptions options, IWin32Window owner = null)
		{
			bool silent = (options & ValidatePathOptions.SilentValidation) == ValidatePathOptions.SilentValidation;
			bool showFailure = !silent && (options & ValidatePathOptions.MessageOnFailure) == ValidatePathOptions.MessageOnFailure;

			if (string.IsNullOrWhiteSpace(path))
			{
				if (!silent && (options & ValidatePathOptions.EmptyFileNameWarning) == ValidatePathOptions.EmptyFileNameWarning)
					ShowWarning(owner, UtilsSR.ValidatePathEmptyFileName);
				path = defaultFolder ?? string.Empty;
				return ValidatePathResult.InvalidFileName;
			}

			path = path.Trim();
			if (!IsFileOrFolderPathValid(path))
			{
				if (showFailure)
					ShowWarning(owner, UtilsSR.ValidatePathInvalidFileName, path, GetInvalidCharsString(false));
				return ValidatePathResult.InvalidFileName;
			}

			if (!Path.IsPathRooted(path))
			{
				if (string.IsNullOrEmpty(defaultFolder))
				{
					if (showFailure)
						ShowWarning(owner, UtilsSR.ValidatePathFolderIsNotSpecified);
					return ValidatePathResult.FolderIsNotSpecified;
				}
				if (!IsFileOrFolderPathValid(defaultFolder))
				{
					if (showFailure)
						ShowWarning(owner, UtilsSR.ValidatePathInvalidFolder, defaultFolder);
					return ValidatePathResult.InvalidFolder;
				}
				path = Path.Combine(defaultFolder, path);
			}

			path = Path.GetFullPath(path);
			if (Directory.Exists(path))
			{
				if (showFailure)
					ShowWarning(owner, UtilsSR.ValidatePathInvalidFileName, path, GetInvalidCharsString(false));
				return ValidatePathResult.InvalidFileName;
			}

			if (string.IsNullOrEmpty(Path.GetFileName(path)))
			{
				if (showFailure)
					ShowWarning(owner, UtilsSR.ValidatePathInvalidFileName, path, GetInvalidCharsString(false));
				return ValidatePathResult.InvalidFileName;
			}

			string folder = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
			{
				if (!silent && (options & ValidatePathOptions.CreateFolderPrompt) == ValidatePathOptions.CreateFolderPrompt)
				{
					if (!AskQuestion(owner, UtilsSR.ValidatePathCreateFolder, folder))
						return ValidatePathResult.UserCancel;
					try
					{
						Directory.CreateDirectory(folder);
					}
					catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is NotSupportedException)
					{
						if (!silent)
							ShowWarning(owner, UtilsSR.ValidatePathInvalidFolder, folder);
						return ValidatePathResult.InvalidFolder;
					}
				}
				else if ((options & (ValidatePathOptions.ValidateFolderPath | ValidatePathOptions.ExistingFile)) != 0)
				{
					if (showFailure)
						ShowWarning(owner, UtilsSR.ValidatePathFolderNotExist, folder);
					return ValidatePathResult.FolderNotExist;
				}
			}

			bool exists = File.Exists(path);
			if (exists)
			{
				if ((options & ValidatePathOptions.ExistingFile) == ValidatePathOptions.ExistingFile)
					return ValidatePathResult.Done;
				if (!silent && (options & ValidatePathOptions.OverwriteFilePrompt) == ValidatePathOptions.OverwriteFilePrompt)
				{
					return AskQuestion(owner, UtilsSR.ValidatePathOverwriteFile, path)
						? ValidatePathResult.FileOverwritePermitted
						: ValidatePathResult.UserCancel;
				}
				if ((options & ValidatePathOptions.CheckFileExist) == ValidatePathOptions.CheckFileExist)
					return ValidatePathResult.FileAlreadyExist;
				return ValidatePathResult.Done;
			}

			if ((options & (ValidatePathOptions.CheckFileExist | ValidatePathOptions.ExistingFile)) != 0)
			{
				if (showFailure)
					ShowWarning(owner, UtilsSR.ValidatePathFileNotExist, path);
				return ValidatePathResult.FileNotExist;
			}
			return ValidatePathResult.Done;
		}

		private static void ShowWarning(IWin32Window owner, string text, params object[] args)
		{
			if (ServiceManager.IsServiceRegistered<IMessageService>())
				ServiceManager.Messages.ShowWarning(owner, text, args);
		}

		private static bool AskQuestion(IWin32Window owner, string text, params object[] args)
		{
			if (!ServiceManager.IsServiceRegistered<IMessageService>())
				return false;
			return ServiceManager.Messages.AskQuestion(owner, text, args);
		}

		private static bool IsUtf8WithoutSignature(byte[] bytes)
		{
			bool hasMultiByte = false;
			int i = 0;
			while (i < bytes.Length)
			{
				byte b = bytes[i];
				if (b < 0x80)
				{
					i++;
					continue;
				}
				int length;
				if ((b & 0xE0) == 0xC0 && b >= 0xC2)
					length = 2;
				else if ((b & 0xF0) == 0xE0)
					length = 3;
				else if ((b & 0xF8) == 0xF0 && b <= 0xF4)
					length = 4;
				else
					return false;
				if (i + length > bytes.Length)
					return hasMultiByte;
				for (int j = 1; j < length; j++)
				{
					if ((bytes[i + j] & 0xC0) != 0x80)
						return false;
				}
				hasMultiByte = true;
				i += length;
			}
			return hasMultiByte;
		}
	}
}
