using System;
using System.Collections.Generic;
using Devart.SytaTor.Integration.DynamicProxy;
using Devart.SytaTor.Integration.Text.Tagging;
using Devart.SytaTor.SqlComplete.Integration.Text.Tagging;
using Xunit;

namespace Tests.Integration
{
  public class EditorExtensionMetadataTests
  {
    public interface ITaggerMetadata
    {
      IEnumerable<string> ContentTypes { get; }

      IEnumerable<Type> TagTypes { get; }

      IEnumerable<string> TextViewRoles { get; }
    }

    [Fact]
    public void TaggerProviderMetadataComesFromItsAttributes()
    {
      var metadata = (ITaggerMetadata)ProxyGenerator.Generator.CreateInterfaceProxyWithoutTarget(typeof(ITaggerMetadata), new TaggerMetadataProvider<RegionTaggerProvider>());
      Assert.Equal(new[] { "code" }, metadata.ContentTypes);
      Assert.Equal(new[] { typeof(RegionTag) }, metadata.TagTypes);
      Assert.Null(metadata.TextViewRoles);
    }
  }
}
