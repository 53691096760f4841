/*
 * Picks the language service GUID for a text editor by editor type and host IDE, and creates
 * WPF-based code editors bound to the host's DTE object for a given language service.
 */
using System;
using Devart.Shell;
using OLEInterop = Microsoft.VisualStudio.OLE.Interop;
using VSConstants = Microsoft.VisualStudio.VSConstants;
using Microsoft.VisualStudio.TextManager.Interop;

namespace Devart.SytaTor.Integration
{
  class Dev10AddInTextEditorService : AddInTextEditorService
  {
    private readonly Guid GuidSqlLangSvcVs = new Guid("{43AF1158-FED5-432e-8E8F-23B6FD592857}");
    private readonly Guid GuidSqlLangSvcSsms = new Guid("{C4D96929-A9B0-42CC-B3E0-ADAC0435D7F2}");
    private readonly Guid GuidXmlLangSvcSsms = new Guid("{F6819A78-A205-47B5-BE1C-675B3C7F0B8E}");

    protected override Guid GetEditorLanguageService(TextEditorType editorType)
    {
      // SQL editors get a different language service under SSMS than under other IDE types; XML
      // always gets the SSMS one; every other type falls back to the base class.
      if (editorType == TextEditorType.SQL)
      {
        if (ServiceManager.Shell.IdeType != IdeType.Ssms)
          return this.GuidSqlLangSvcVs;

        return this.GuidSqlLangSvcSsms;
      }
      else if (editorType == TextEditorType.XML)
      {
        return this.GuidXmlLangSvcSsms;
      }

      return base.GetEditorLanguageService(editorType);
    }

    protected override ICodeEditor CreateCodeEditor(Guid langServiceGuid)
    {
      // The cast throws unless the shell's init parameters are AddInInitParameters.
      var initParams = (AddInInitParameters)ServiceManager.Shell.InitParameters;
      return new WpfCoreEditor(initParams.DTE, langServiceGuid);
    }
  }
}
