using System.Drawing;
using System.IO;
using System.Text;
using Castle.DynamicProxy;
using Devart.Shell;
using Devart.Shell.Core.Collections;
using Xunit;

namespace Tests.Shell
{
  public class StringListExTests
  {
    [Fact]
    public void LoadKeepsLineBreaksAndOffsetsAndSavesTheSameText()
    {
      string source = Path.GetTempFileName();
      string target = Path.GetTempFileName();
      File.WriteAllText(source, "one\r\ntwo\rthree", Encoding.UTF8);
      StringListEx lines = new StringListEx();

      lines.LoadFile(source, Encoding.UTF8);

      Assert.Equal(new[] { "one", "two", "three" }, lines);
      Assert.Equal("\r\n", lines.GetLineBreak(0));
      Assert.Equal("\r", lines.GetLineBreak(1));
      Assert.Equal(6, lines.GetOffset(new Point(1, 1)));
      Assert.Equal(9, lines.GetOffset(new Point(0, 2)));
      Assert.Equal("wo\rth", lines.GetTextFragment(new Point(1, 1), new Point(2, 2)));
      lines.SaveFile(target, new UTF8Encoding(false));
      Assert.Equal("one\r\ntwo\rthree", File.ReadAllText(target));
      File.Delete(source);
      File.Delete(target);
    }

    [Fact]
    public void AMemoryMappedCopyOfAnotherListKeepsItsBreaksAndClones()
    {
      StringListEx lines = new StringListEx { Text = "one\rtwo\nthree" };
      IStringListEx other = new ProxyGenerator().CreateInterfaceProxyWithTarget<IStringListEx>(lines);

      MemoryMappedStringList copy = new MemoryMappedStringList(other);
      StringListEx clone = (StringListEx)copy.Clone();

      Assert.Equal("one\rtwo\nthree", copy.Text);
      Assert.IsType<MemoryMappedStringList>(clone);
      Assert.Equal("one\rtwo\nthree", clone.Text);
    }
  }
}
