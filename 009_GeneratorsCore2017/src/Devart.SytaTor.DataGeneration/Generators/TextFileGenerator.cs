using System;
using System.IO;
using System.Linq;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators
{
  [DgOptionsType(typeof(TextFileGeneratorOptions))]
  public class TextFileGenerator : DataGenerator<string>
  {
    private readonly TextFileGeneratorOptions textFileOptions;
    private readonly int maxLength;
    private string[] lines;

    public TextFileGenerator(IGeneratorOptions options)
      : base(options)
    {
      textFileOptions = (TextFileGeneratorOptions)options;
      maxLength = Math.Max(0, Math.Min(textFileOptions.MaxLength, textFileOptions.MaxAllowedLength));
    }

    protected override string GenerateNextRandom(IDgContext context)
    {
      if (lines == null)
        lines = ReadLines();
      if (textFileOptions.AllowEmptyStrings && Random.Next(1, 100) <= textFileOptions.EmptyStringProportion)
        return string.Empty;

      string line = lines[Random.Next(0, lines.Length - 1)];
      return line.Length > maxLength ? line.Substring(0, maxLength) : line;
    }

    private string[] ReadLines()
    {
      if (string.IsNullOrEmpty(textFileOptions.FileName) || !File.Exists(textFileOptions.FileName))
        throw new FileNotFoundException(string.Format(DataGeneratorSR.ValidationFileNotFound, textFileOptions.FileName), textFileOptions.FileName);

      string[] result = File.ReadAllLines(textFileOptions.FileName).Where(l => l.Length > 0).ToArray();
      if (result.Length == 0)
        throw new InvalidOperationException(string.Format(DataGeneratorSR.ValidationFileIsEmpty, textFileOptions.FileName));

      return result;
    }
  }
}
