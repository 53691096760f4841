// Stand-in for QWhale.Syntax (the QWhale editor's lexer/parser contracts, not served): string items and a parser base that reports outline ranges.
using System;
using System.Collections.Generic;
using QWhale.Common;

namespace QWhale.Syntax
{
  [Flags]
  public enum ItemState
  {
    Undefined = 0,
    Parsed = 1
  }

  public enum TextStyle
  {
    None = 0
  }

  public interface IStringItem
  {
    string String { get; set; }

    ItemState State { get; set; }
  }

  public interface ILexer
  {
    IList<string> Strings { get; set; }
  }

  public interface ISyntaxParser : ILexer
  {
    void ReparseText();

    int Outline(IList<IRange> ranges);
  }

  public class SyntaxParser : ISyntaxParser
  {
    public IList<string> Strings { get; set; }

    public virtual void ReparseText()
    {
    }

    public virtual int Outline(IList<IRange> ranges)
    {
      return ranges.Count;
    }
  }
}
