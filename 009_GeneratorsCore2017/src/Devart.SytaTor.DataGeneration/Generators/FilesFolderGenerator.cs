using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(FilesFolderGeneratorOptions))]
  public class FilesFolderGenerator : DataGenerator<object>
  {
    private readonly FilesFolderGeneratorOptions folderOptions;
    private readonly int maxLength;
    private readonly bool binary;
    private readonly HashSet<int> usedFiles = new HashSet<int>();
    private string[] files;

    public FilesFolderGenerator(IGeneratorOptions options)
      : base(options)
    {
      folderOptions = (FilesFolderGeneratorOptions)options;
      maxLength = Math.Max(0, Math.Min(folderOptions.MaxLength, folderOptions.MaxAllowedLength));
      string typeName = folderOptions.ColumnType != null ? folderOptions.ColumnType.Name ?? string.Empty : string.Empty;
      binary = typeName.IndexOf("BLOB", StringComparison.OrdinalIgnoreCase) >= 0 || typeName.IndexOf("BINARY", StringComparison.OrdinalIgnoreCase) >= 0;
    }

    protected override object GenerateNextRandom(IDgContext context)
    {
      if (files == null)
        files = FindFiles();
      if (IsUniqueMode && usedFiles.Count == files.Length)
        ThrowCollisionException();

      int index = Random.Next(0, files.Length - 1);
      if (IsUniqueMode)
      {
        while (usedFiles.Contains(index))
          index = (index + 1) % files.Length;
        usedFiles.Add(index);
      }

      if (binary)
      {
        byte[] bytes = File.ReadAllBytes(files[index]);
        if (bytes.Length > maxLength)
          Array.Resize(ref bytes, maxLength);
        return bytes;
      }

      string text = File.ReadAllText(files[index], Encoding.UTF8);
      return text.Length > maxLength ? text.Substring(0, maxLength) : text;
    }

    private string[] FindFiles()
    {
      if (string.IsNullOrEmpty(folderOptions.FolderPath) || !Directory.Exists(folderOptions.FolderPath))
        throw new DirectoryNotFoundException(string.Format(DataGeneratorSR.ValidationFolderNotFound, folderOptions.FolderPath));

      string mask = string.IsNullOrEmpty(folderOptions.FileMask) ? "*.*" : folderOptions.FileMask;
      string[] result = Directory.GetFiles(folderOptions.FolderPath, mask, folderOptions.IncludeSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
        .OrderBy(f => f, StringComparer.Ordinal).ToArray();
      if (result.Length == 0)
        throw new InvalidOperationException(string.Format(DataGeneratorSR.ValidationFolderIsEmpty, folderOptions.FolderPath));

      return result;
    }
  }
}
