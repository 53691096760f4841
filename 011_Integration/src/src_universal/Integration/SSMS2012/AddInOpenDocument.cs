/*
 * Opens SQL, XML and plain-text documents in SQL Server Management Studio and binds them to a
 * connection. Blank documents come from the SSMS script factory, which is loaded by reflection and
 * asked for a new blank script while its OpenFileMode is held at NotOpen. Existing files are
 * linked into the external files project under the same suppression. Each document is then looked
 * up by its full name and given the connection string and database, either through AddInDocument
 * or through an SsmsWindowFrameView built on its open window frame.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Integration.Interfaces;
using Devart.SytaTor.Integration.Interop;
using Devart.Shell;
using Devart.Shell.Common;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Devart.SytaTor.Integration.SSMS2012
{
  class AddInOpenDocument : IOpenDocumentProvider
  {
    private DTE2 DTE
    {
      get { return ServiceManager.GetService<IPackageIntegration>().GetService<DTE2>(); }
    }

    #region IOpenDocumentProvider Members

    public Task<IDocument> OpenSqlDocumentAsync(IDbObject obj, string connectionString, Guid providerId, string documentDatabase)
    {
      // The text returned by GetAlterText(null, null) becomes the document's contents.
      return OpenSqlDocumentAsync(obj.GetAlterText(null, null), connectionString, providerId, documentDatabase);
    }

    public Task<IDocument> OpenSqlDocumentAsync(string text, string connectionString, Guid providerId)
    {
      return OpenSqlDocumentAsync(text, connectionString, providerId, null);
    }

    public Task<IDocument> OpenBlankDocumentAsync(string extension, string connectionString, Guid providerId, string documentDatabase)
    {
      // providerId is not passed on, and the connection is applied only when the extension maps to
      // ScriptType.Sql, because OpenEmptyDocumentAsync skips it for other types.
      return OpenEmptyDocumentAsync(GetScriptType(extension), connectionString, documentDatabase);
    }

    public async Task<IDocument> OpenSqlDocumentAsync(string text, string connectionString, Guid providerId, string documentDatabase)
    {
      // The document opens without a connection, so the text is inserted first and the connection
      // is set afterwards on the document that is now active.
      var document = await OpenEmptyDocumentAsync(ScriptType.Sql);

      var selection = DTE.ActiveDocument?.Selection as TextSelection;
      // Collapse-to-end leaves the caret after the inserted text; with no active document or no
      // text selection, nothing is inserted.
      selection?.Insert(text, (int)vsInsertFlags.vsInsertFlagsCollapseToEnd);

      var documentFullName = DTE.ActiveDocument.FullName;
      await SetDocumentConnectionAsync(documentFullName, connectionString, documentDatabase);

      var editor = ServiceManager.TextEditors.ActiveEditor;
      // Both calls pass 0, one with each flag value; with no active editor, nothing is scrolled.
      editor?.SetScrollPosition(true, 0);
      editor?.SetScrollPosition(false, 0);

      // Returns the document found when the blank script was opened, not the one looked up while
      // connecting.
      return document;
    }

    public Task<IDocument> OpenSqlDocumentAsync(string text, IDataConnectionModel connectionModel, string documentDatabase)
    {
      return OpenSqlDocumentAsync(text, connectionModel.ConnectionString, connectionModel.Provider, documentDatabase);
    }

    public async Task<IDocument> OpenDocumentFromFileAsync(string filePath, string connectionString, Guid providerId, string documentDatabase)
    {
      // OpenFileMode is held at NotOpen while the file is added, and the finally block restores it
      // even if adding throws.
      OpenFileModeEnum originalLocker = ServiceCache.ScriptFactory.OpenFileMode;
      ServiceCache.ScriptFactory.OpenFileMode = OpenFileModeEnum.NotOpen;

      try
      {
        ServiceCache.VsExternalFilesManager.GetExternalFilesProject(out IVsProject vsProject);

        // The variable first holds the extension, which GenerateUniqueItemName takes as its
        // extension argument and then overwrites with the generated item name; for a path ending
        // in query.sql, the arguments are .sql and query.
        var newUniqueFileName = Path.GetExtension(filePath);
        var filePathWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
        vsProject.GenerateUniqueItemName(VSITEMID_CONST.VSITEMID_ROOT, newUniqueFileName, filePathWithoutExtension, out newUniqueFileName);
        // Links the original path under the project root; the count 1 matches the one-element file
        // array.
        vsProject.AddItem(VSITEMID_CONST.VSITEMID_ROOT, VSADDITEMOPERATION.VSADDITEMOP_LINKTOFILE, newUniqueFileName, 1, new [] { filePath }, IntPtr.Zero, new VSADDRESULT[1]);
      }
      finally
      {
        ServiceCache.ScriptFactory.OpenFileMode = originalLocker;
      }

      // The document is found by the original file path, not by the generated item name.
      var document = await SetDocumentConnectionAsync(filePath, connectionString, documentDatabase);

      var editor = ServiceManager.TextEditors.ActiveEditor;
      editor?.SetScrollPosition(true, 0);
      editor?.SetScrollPosition(false, 0);

      return document;
    }

    private ScriptType GetScriptType(string extension)
    {
      // Matching ignores case: an empty extension or .SQL gives Sql, .xml gives Xml and anything
      // else gives PlainText; a null extension is not accepted.
      switch (extension.ToLowerInvariant())
      {
        case "":
        case ".sql":
          return ScriptType.Sql;
        case ".xml":
          return ScriptType.Xml;
        default:
          return ScriptType.PlainText;
      }
    }

    private async Task<IDocument> SetDocumentConnectionAsync(string documentMoniker, string connectionString, string documentDatabase)
    {
      IDocument document = null;

      // A MissingMethodException is shown to the user as a request to upgrade Management Studio,
      // and a TargetInvocationException is ignored; in both cases the document found so far,
      // possibly null, is still returned.
      try
      {
        document = ServiceManager.Documents.FindDocument(documentMoniker);

        // A document not wrapped as AddInDocument is connected through a view over its open window
        // frame; if the moniker has no open frame, nothing is connected.
        if (document is AddInDocument addInDocument)
          await addInDocument.SetConnection(connectionString, documentDatabase);
        else
        {
          var frameView = CreateWindowFrameView(document, documentMoniker);
          if (frameView != null)
            await frameView.SetConnectionAsync(connectionString, documentDatabase);
        }
      }
      catch (MissingMethodException)
      {
        ServiceManager.Messages.ShowError(ServiceManager.MainWindow,
              "An error occurred while opening the document. In order to resolve this, please upgrade Microsoft Management Studio.\r\n" +
              "              You can view details at https://connect.microsoft.com/SQLServer/feedback/details/2925257");
      }
      catch (TargetInvocationException)
      {
      }

      return document;
    }

    private IWindowFrameView CreateWindowFrameView(IDocument document, string documentFullPath)
    {
      var pkg = ServiceManager.GetService<IPackageIntegration>();
      IWindowFrameView result = null;

      // The package service object is cast to IServiceProvider; frame is null when the document is
      // not open, which makes the result null.
      VsShellUtilities.IsDocumentOpen((IServiceProvider)pkg, documentFullPath, Guid.Empty, out IVsUIHierarchy hier, out uint id, out IVsWindowFrame frame);

      if (frame != null)
      {
        result = new SsmsWindowFrameView(frame, document);
      }

      return result;
    }

    private async Task<IDocument> OpenEmptyDocumentAsync(ScriptType type, string connectionString = null, string documentDatabase = null)
    {
      var scriptFactory = GetScriptFactory();

      var originalLocker = scriptFactory.OpenFileMode;
      scriptFactory.OpenFileMode = OpenFileModeEnum.NotOpen;
      try
      {
        scriptFactory.CreateNewBlankScript(type);
      }
      catch (Exception ex) when (ex.GetType().Name.Equals("InvalidMEFCacheException"))
      {
        // The exception type is matched only by its name, and its message is passed on in a
        // MessageException.
        throw new MessageException(ex.Message);
      }
      finally
      {
        scriptFactory.OpenFileMode = originalLocker;
      }

      // Relies on the new blank script having become the active document.
      var newDocumentFullName = DTE.ActiveDocument.FullName;

      if (type == ScriptType.Sql && connectionString != null)
      {
        return await SetDocumentConnectionAsync(newDocumentFullName, connectionString, documentDatabase);
      }
      else
      {
        return ServiceManager.Documents.FindDocument(newDocumentFullName);
      }
    }

    private IScriptFactory GetScriptFactory()
    {
      Assembly assembly = null;
      try
      {
        assembly = Assembly.LoadFrom(Microsoft.SqlServer.Management.UI.VSIntegration.SsmsInformation.InstallDirectory +
              @"\extensions\application\sqleditors.dll");
      }
      catch (Exception ex)
      {
        var dres = new System.Text.StringBuilder($"InstallDirectory: {Microsoft.SqlServer.Management.UI.VSIntegration.SsmsInformation.InstallDirectory}\n");
        var ssmsPath = Microsoft.SqlServer.Management.UI.VSIntegration.SsmsInformation.InstallDirectory + @"\extensions";

        // This block only builds diagnostics: each check appends a line for a default folder, the
        // extensions folder, its application subfolder or the assembly file that does not exist.
        // The collected text is thrown with the load exception as the inner exception.
        for (int i = 110; i <= 140; i += 10)
          if (!System.IO.Directory.Exists($@"C:\Program Files (x86)\Microsoft SQL Server\{i}\Tools\Binn\ManagementStudio"))
            dres.AppendLine($"Default directory SSMS({i}) not found.");

        if (!System.IO.Directory.Exists($@"C:\Program Files(x86)\Microsoft SQL Server Management Studio 18\Common7\IDE"))
          dres.AppendLine($"Default directory SSMS(18) not found.");

        if (!System.IO.Directory.Exists(ssmsPath))
          dres.AppendLine($"Directory not found. Path: " + ssmsPath);

        if (!System.IO.Directory.Exists(ssmsPath = ssmsPath + @"\application"))
          dres.AppendLine($"Directory not found. Path: " + ssmsPath);

        if (!System.IO.File.Exists(ssmsPath = ssmsPath + @"\sqleditors.dll"))
          dres.AppendLine($"File not found. Path: " + ssmsPath);

        throw new ArgumentException($"Assembly load from exeption.{dres.ToString()}", ex);
      }
      Type type;
      try
      {
        // Each reflection step that throws is rethrown as an ArgumentException naming the step,
        // with the original exception as inner exception.
        type = assembly.GetType(@"Microsoft.SqlServer.Management.UI.VSIntegration.Editors.ScriptFactory");
      }
      catch (Exception ex)
      {
        throw new ArgumentException("Assembly get type exeption", ex);
      }
      PropertyInfo pi;
      try
      {
        pi = type.GetProperty("Instance");
      }
      catch (Exception ex)
      {
        throw new ArgumentException("Type get property exeption", ex);
      }
      IScriptFactory scriptFactory;
      try
      {
        scriptFactory = (IScriptFactory)pi.GetValue(null, new object[0]);
      }
      catch (Exception ex)
      {
        throw new ArgumentException("Property get value exeption", ex);
      }
      if (scriptFactory == null)
      {
        throw new ArgumentNullException("ScriptFactory is null");
      }
      return scriptFactory;
    }
    #endregion
  }
}
