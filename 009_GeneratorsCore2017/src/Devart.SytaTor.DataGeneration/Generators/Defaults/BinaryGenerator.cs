using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.Defaults
{
  [DgOptionsType(typeof(BinaryGeneratorOptions))]
  public class BinaryGenerator : DataGenerator<byte[]>
  {
    private const int MaxUniqueAttempts = 1000;

    private readonly int minLength;
    private readonly int maxLength;
    private readonly HashSet<string> generatedHexValues = new HashSet<string>();

    public BinaryGenerator(IGeneratorOptions options)
      : base(options)
    {
      var binaryOptions = (BinaryGeneratorOptions)options;
      maxLength = Math.Max(0, Math.Min(binaryOptions.MaxLength, binaryOptions.MaxAllowedLength));
      minLength = Math.Max(0, Math.Min(binaryOptions.MinLength, maxLength));
    }

    protected override byte[] GenerateNextRandom(IDgContext context)
    {
      for (int attempt = 0; attempt < MaxUniqueAttempts; attempt++)
      {
        var bytes = new byte[Random.Next(minLength, maxLength)];
        for (int i = 0; i < bytes.Length; i++)
          bytes[i] = (byte)Random.Next(0, 255);
        if (!IsUniqueMode || generatedHexValues.Add(BitConverter.ToString(bytes)))
          return bytes;
      }

      ThrowCollisionException();
      return null;
    }
  }
}
