using System;

namespace Devart.SytaTor
{
  [Flags]
  public enum ValidateOptions
  {
    Dots = 1,
    These = 2,
    Reverses = 4,
    QuoteableIdentifier = 8,
    EmbracingQuotes = 16,
    WordsAsIdents = 32,
    QuotedIdentifier = 64,
    CaseSensitive = 128,
    AllowRestrictedSymbols = 256,
    OnlySimpleCharacters = 512
  }
}
