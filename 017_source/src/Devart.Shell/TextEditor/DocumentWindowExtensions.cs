using System;

namespace Devart.Shell
{
  public static class DocumentWindowExtensions
  {
    extension(IDocument document)
    {
      public IDocumentWindow Window
      {
        get { return (document as IServiceProvider)?.GetService(typeof(IDocumentWindow)) as IDocumentWindow; }
      }
    }

    extension(IDocumentWindow window)
    {
      public IDocumentViewCollection Views
      {
        get { return (window as IServiceProvider)?.GetService(typeof(IDocumentViewCollection)) as IDocumentViewCollection; }
      }
    }
  }
}
