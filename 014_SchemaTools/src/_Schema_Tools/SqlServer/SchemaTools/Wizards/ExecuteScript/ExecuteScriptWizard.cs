/*
 * View model for a wizard page that runs a SQL script file against a chosen connection and
 * database. Most values live on the wizard object, and the properties read and write through it,
 * raising change notifications so bound controls update their visibility and the continue state.
 * Setting FileName to an existing file detects its encoding. For a .zip archive, when the
 * ZipSupport feature is on, it reads the archive comment, looks for a single .sql entry, asks for
 * a password if that entry is encrypted, and checks the entry's first bytes. Other files go
 * through FileUtils.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Devart;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.Wizards;
using Devart.SytaTor.UI.Interfaces;
using Ionic.Zip;

namespace App.SqlServer.Export
{
  internal partial class ExecuteScriptModel : ViewModelBase, IDisposable
  {
    /// <summary>
    /// Entry 0 is the fallback in EncodingInfo and the ConnectionName setter, so this list is
    /// assumed non-empty.
    /// </summary>
    private readonly List<EncodingInfo> m_encodings = FileUtils.GetSystemEncodings(true);
    private readonly IDatabaseComboBoxPresenter m_cbDatabasePresenter;
    private EncodingInfo m_encodingInfo;
    private readonly ExecuteScriptWizard m_wizard;

    private string m_sqlFileName;
    private string m_comment;

    /// <summary>
    /// While this is non-null, CanContinue is false. Dispose cancels it.
    /// </summary>
    private CancellationTokenSource m_cancelSource;

    public Func<CancellationToken, Task> databaseInitializer;

    public ExecuteScriptModel(ExecuteScriptWizard wizard)
    {
      Guard.ArgumentNotNull(wizard, "wizard");

      m_wizard = wizard;
      m_cbDatabasePresenter = new DatabaseComboBoxPresenter(false);
      // The wizard must be a SytaTorWizard, or the cast in GetConnectionSupport throws here.
      GetDatabasePresenter().ConnectionSupport = GetConnectionSupport();
    }

    public IDatabaseComboBoxPresenter GetDatabasePresenter()
    {
      return m_cbDatabasePresenter;
    }

    public List<EncodingInfo> GetEncodings()
    {
      return m_encodings;
    }

    public IDataConnectionSupport GetConnectionSupport()
    {
      return ((SytaTorWizard)GetWizard()).ConnectionSupport;
    }

    public ExecuteScriptWizard GetWizard()
    {
      return m_wizard;
    }

    #region Properties
    public Guid Provider
    {
      get { return ((SytaTorWizard)GetWizard()).Provider; }
    }

    public String ConnectionName
    {
      get { return GetWizard().ConnectionName; }
      set
      {
        GetWizard().ConnectionName = value;
        // The database name is cleared first so that a name from the previous connection is not
        // kept.
        DatabaseName = String.Empty;
        RefreshDatabases();
        OnPropertyChanged("ConnectionName");
        OnPropertyChanged("CanContinue");
      }
    }

    public String DatabaseName
    {
      get { return GetWizard().DatabaseName; }
      set
      {
        GetWizard().DatabaseName = value;
        OnPropertyChanged("DatabaseName");
        OnPropertyChanged("WarningVisible");
      }
    }

    public String FileName
    {
      get { return GetWizard().FileName ?? String.Empty; }
      set
      {
        // Assigning the same value again skips encoding detection and any password prompt.
        if (GetWizard().FileName != value)
        {
          GetWizard().FileName = value;
          // Detection can throw MessageException, but only after the new name is stored on the
          // wizard.
          if (File.Exists(value))
            UpdateFileEncoding(value);

          OnPropertyChanged("SqlFileNameVisible");
          OnPropertyChanged("CommentVisible");
          OnPropertyChanged("CanContinue");
        }
      }
    }

    private void GetFileEncoding(string fileName, out Encoding encoding, out string password)
    {
      Comment = String.Empty;
      password = String.Empty;

      using (var zipFile = ZipFile.Read(fileName))
      {
        // The comment's characters are turned back into code page 437 bytes and decoded with
        // Encoding.Default.
        Comment = String.IsNullOrEmpty(zipFile.Comment) ? String.Empty : Encoding.Default.GetString(Encoding.GetEncoding(437).GetBytes(zipFile.Comment));

        ZipEntry sqlZipEntry = null;
        // The extension check is case-sensitive. A second match throws ArgumentException, which
        // UpdateFileEncoding catches.
        foreach (ZipEntry zipEntry in zipFile.Entries)
          if (Path.GetExtension(zipEntry.FileName) == ".sql")
          {
            // Several SQL files in the archive
            if (sqlZipEntry != null)
              throw new ArgumentException();

            sqlZipEntry = zipEntry;
          }

        // No sql files in the archive
        if (sqlZipEntry == null)
        {
          // With no .sql entry, the error text is shown as the SQL file name, and the password
          // stays empty.
          SqlFileName = DbErrorsRes.ErrorNoSqlInArchive;
          encoding = Encoding.Default;
          return;
        }

        SqlFileName = sqlZipEntry.FileName;
        if (sqlZipEntry.UsesEncryption)
          while (true)
          {
            // The prompt repeats until a password passes CheckZipPassword or the dialog is closed
            // without OK. In that case Encoding.Default is returned and the entry is not read.
            var passwordEditor = new CustomValueEditor(string.Empty, String.Format(ProviderSR.ZipPassword_Text, Path.GetFileName(fileName)),
              ProviderSR.ZipPassword_Caption, GlossaryRes.OkButton);
            passwordEditor.UsePasswordChar = true;
            passwordEditor.ShowDialog();
            if (passwordEditor.DialogResult != DialogResult.OK)
            {
              encoding = Encoding.Default;
              return;
            }

            var password1 = (string)passwordEditor.Result;

            // check the password
            if (ZipFile.CheckZipPassword(fileName, password1))
            {
              password = password1;
              sqlZipEntry.Password = password;
              break;
            }

            // A wrong password shows a warning, then the loop prompts again.
            ServiceManager.Messages.ShowWarning((IWin32Window)((Wizard)GetWizard()).CurrentPage, ProviderSR.ZipPassword_Warning);
          }

        using (var stream = sqlZipEntry.OpenReader())
        {
          // Up to four bytes are read for byte-order-mark detection. If fewer than two bytes are
          // read, the code falls back to Encoding.Default.
          var bytes = new byte[4];
          if (stream.Read(bytes, 0, 4) >= 2)
            encoding = FileUtils.GetEncoding(bytes);
          else
            encoding = Encoding.Default;
        }
      }
    }

    private void UpdateFileEncoding(string aFileName)
    {
      Encoding currentEncoding;
      // The .zip extension check ignores case, so "Script.ZIP" takes the archive path.
      if (ServiceManager.Features.IsAvailable("ZipSupport") && String.Compare(Path.GetExtension(aFileName), ".zip", true) == 0)
        try
        {
          GetFileEncoding(aFileName, out currentEncoding, out string password);
          GetWizard().Password = password;
        }
        catch (ArgumentException)
        {
          // The SQL name is cleared and the error text is put into Comment before the error is
          // raised as a MessageException.
          SqlFileName = String.Empty;
          Comment = DbErrorsRes.ErrorSeveralSqlInArchive;
          throw new MessageException(DbErrorsRes.ErrorSeveralSqlInArchive);
        }
      else
        currentEncoding = FileUtils.GetFileEncoding(aFileName);

      // A detected code page missing from the list keeps the current selection. For example, 65001
      // selects the UTF-8 entry only if one is listed.
      EncodingInfo = GetEncodings().FirstOrDefault(item => item.CodePage == currentEncoding.CodePage) ?? EncodingInfo;
    }

    public EncodingInfo EncodingInfo
    {
      get
      {
        // Lazily takes the wizard's encoding, falling back to the first entry, and writes it back
        // so the wizard and the selection match.
        if (m_encodingInfo == null)
        {
          if (GetWizard().FileEncoding == null)
            m_encodingInfo = GetEncodings()[0];
          else
            m_encodingInfo = GetEncodings().FirstOrDefault(item => item.CodePage == GetWizard().FileEncoding.CodePage) ?? GetEncodings()[0];
          GetWizard().FileEncoding = m_encodingInfo.GetEncoding();
        }
        return m_encodingInfo;
      }
      set
      {
        // Reference equality avoids redundant notifications and wizard writes.
        if (m_encodingInfo == value)
          return;
        m_encodingInfo = value;
        GetWizard().FileEncoding = m_encodingInfo.GetEncoding();
        OnPropertyChanged("EncodingInfo");
      }
    }

    public bool CanContinue
    {
      get { return !String.IsNullOrEmpty(FileName) && !String.IsNullOrEmpty(ConnectionName) && m_cancelSource == null; }
    }

    public bool IsAzure
    {
      // A null connection support, null server information or a missing property all give false.
      get { return ((bool?) ((SytaTorWizard)GetWizard()).ConnectionSupport?.ServerInformation?.GetProperty("IsSqlAzure")) == true; }
    }

    public string SqlFileName
    {
      get => m_sqlFileName;
      set
      {
        m_sqlFileName = value;
        OnPropertyChanged("SqlFileName");
        OnPropertyChanged(nameof(SqlFileNameVisible), nameof(CommentVisible));
      }
    }

    public bool SqlFileNameVisible
    {
      get
      {
        if (!ServiceManager.Features.IsAvailable("ZipSupport"))
          return false;

        // Depends only on the feature and the .zip extension, not on whether an SQL entry was
        // found.
        return FileName?.EndsWith(".zip", StringComparison.OrdinalIgnoreCase) == true;
      }
    }

    public string Comment
    {
      get => m_comment;
      private set
      {
        m_comment = value;
        OnPropertyChanged("Comment");
        OnPropertyChanged("CommentVisible");
      }
    }

    /// <summary>
    /// The comment is shown only for archives that have a non-empty comment.
    /// </summary>
    public bool CommentVisible => SqlFileNameVisible && !string.IsNullOrEmpty(Comment);

    public bool WarningVisible => !string.IsNullOrEmpty(DatabaseName);

    #endregion

    public void Dispose()
    {
      // Only signals cancellation for a pending operation, if one exists.
      m_cancelSource?.Cancel();
    }
  }
}
