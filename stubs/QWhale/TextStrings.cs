// Stand-in for QWhale.Editor.TextSource.TextStrings/StringItem (the QWhale editor's line list, not served): the lines of a text source, each an IStringItem.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QWhale.Syntax;

namespace QWhale.Editor.TextSource
{
  public class StringItem : IStringItem
  {
    private string text;
    protected short[] textData;

    public StringItem(string s)
    {
      text = s;
      textData = new short[s == null ? 0 : s.Length];
    }

    public static string[] GetLines(string text)
    {
      return TextStrings.SplitLines(text);
    }

    public virtual string String
    {
      get { return text; }
      set
      {
        text = value;
        OnStringChanged();
      }
    }

    public ItemState State { get; set; }

    protected virtual void OnStringChanged()
    {
      textData = new short[String.Length];
    }
  }

  public interface ITextStrings : IList<string>
  {
    ITextSource Source { get; }

    string Text { get; set; }

    int[] TabStops { get; set; }

    IStringItem GetItem(int index);

    string GetIndentString(int count, int pos);

    int TabPosToPos(string line, int pos);

    void BeginUpdate();

    void EndUpdate();

    void SetTextAndData(string text, string data);

    bool LoadFile(string fileName);

    bool SaveFile(string fileName);
  }

  public class TextStrings : ITextStrings
  {
    protected readonly List<IStringItem> list = new List<IStringItem>();
    private int updateCount;

    public TextStrings(ITextSource source)
    {
      Source = source;
      TabStops = new[] { 4 };
    }

    public ITextSource Source { get; private set; }

    public int[] TabStops { get; set; }

    public int Count
    {
      get { return list.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public string this[int index]
    {
      get { return list[index].String; }
      set
      {
        list[index].String = value;
        Changed(index, index);
      }
    }

    public virtual string Text
    {
      get
      {
        var sb = new StringBuilder();
        for (int i = 0; i < list.Count; i++)
        {
          if (i > 0)
            sb.Append("\r\n");
          sb.Append(list[i].String);
        }
        return sb.ToString();
      }
      set { SetTextAndData(value, null); }
    }

    public IStringItem GetItem(int index)
    {
      return list[index];
    }

    public virtual IStringItem CreateStringItem(string s)
    {
      return new StringItem(s);
    }

    public virtual void Add(string item)
    {
      list.Add(CreateStringItem(item));
      Changed(list.Count - 1, list.Count - 1);
    }

    protected virtual int AddData(string value, short[] colorData)
    {
      list.Add(CreateStringItem(value));
      return list.Count - 1;
    }

    public virtual void Insert(int index, string item)
    {
      list.Insert(index, CreateStringItem(item));
      Changed(index, int.MaxValue);
    }

    public virtual void RemoveAt(int index)
    {
      list.RemoveAt(index);
      Changed(index, int.MaxValue);
    }

    public virtual void Clear()
    {
      list.Clear();
      Changed(0, int.MaxValue);
    }

    public virtual void Assign(ITextStrings source)
    {
      Text = source.Text;
    }

    public virtual void SetTextAndData(string text, string data)
    {
      Source?.BeginUpdate(UpdateReason.Load);
      BeginUpdate();
      try
      {
        list.Clear();
        foreach (string line in SplitLines(text))
          AddData(line, null);
        Changed(0, int.MaxValue);
      }
      finally
      {
        EndUpdate();
        Source?.EndUpdate();
      }
    }

    public static string[] SplitLines(string text)
    {
      return (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
    }

    public string GetIndentString(int count, int pos)
    {
      return new string(' ', Math.Max(count, 0));
    }

    public int TabPosToPos(string line, int pos)
    {
      return pos;
    }

    public void BeginUpdate()
    {
      updateCount++;
    }

    public void EndUpdate()
    {
      if (--updateCount == 0)
        Changed(0, int.MaxValue);
    }

    protected void Changed(int first, int last)
    {
      var source = Source as TextSource;
      if (updateCount == 0 && source != null)
        source.LinesChanged(first, last, true);
    }

    public virtual bool LoadFile(string fileName)
    {
      return LoadFile(fileName, Encoding.Default);
    }

    public virtual bool LoadFile(string fileName, Encoding encoding)
    {
      using (var reader = new StreamReader(fileName, encoding, true))
        return LoadStream(reader, null);
    }

    public bool LoadStream(Stream stream, Encoding encoding)
    {
      return LoadStream(new StreamReader(stream, encoding, true), null);
    }

    public bool LoadStream(Stream stream)
    {
      return LoadStream(stream, Encoding.Default);
    }

    public bool LoadStream(TextReader reader)
    {
      return LoadStream(reader, null);
    }

    public virtual bool LoadStream(TextReader reader, IStringImport importer)
    {
      SetTextAndData(reader.ReadToEnd(), null);
      return true;
    }

    public bool SaveFile(string fileName, Encoding encoding)
    {
      File.WriteAllText(fileName, Text, encoding);
      return true;
    }

    public bool SaveFile(string fileName)
    {
      return SaveFile(fileName, Encoding.UTF8);
    }

    public bool SaveStream(Stream stream, Encoding encoding)
    {
      var writer = new StreamWriter(stream, encoding);
      writer.Write(Text);
      writer.Flush();
      return true;
    }

    public bool SaveStream(Stream stream)
    {
      return SaveStream(stream, Encoding.UTF8);
    }

    public bool SaveStream(TextWriter writer)
    {
      writer.Write(Text);
      return true;
    }

    public int IndexOf(string item)
    {
      return list.FindIndex(s => s.String == item);
    }

    public bool Contains(string item)
    {
      return IndexOf(item) >= 0;
    }

    public void CopyTo(string[] array, int arrayIndex)
    {
      for (int i = 0; i < list.Count; i++)
        array[arrayIndex + i] = list[i].String;
    }

    public bool Remove(string item)
    {
      int index = IndexOf(item);
      if (index >= 0)
        RemoveAt(index);
      return index >= 0;
    }

    public IEnumerator<string> GetEnumerator()
    {
      for (int i = 0; i < list.Count; i++)
        yield return list[i].String;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
