/*
 * Manages a product's license state: it loads a license from a license file, a trial or a network
 * configuration, activates keys through a LicenseManager, and reacts when the license file is
 * created, deleted or renamed. InitializeLicense is the entry point; each license source goes
 * through SetLicenseActivation, which replaces the shared LicenseState and raises editionChanged
 * or activated. Every file operation and activation is wrapped in LockFields/UnlockFields, so the
 * class's own writes do not raise watcher events. A successful activation, an installed file or a
 * watcher event ends in DisplaySaveConfigProduct, which clears the current activation, raises
 * licenseCleared and runs InitializeLicense again. SetLicenseManager must be called before any
 * status check or activation, because activationManager is used without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Devart.LicensingService;
using Devart.Shell;

using EventAggregation;
using Events;

using ajiF5KINtAS0iaOMSgO;
using EmwATH79WUTAyV4OYQ;
using grlQyRIqJOZwAg0PDwe;
using jouhnjIGbMJ4rcDsGK0;
using jtjunIIrNMCMrECUbSk;
using mHG9IfIVlO5FyrhXgAg;
using NKtf063k5Dl1PP5vwER;
using nlQVstI3rA7A8OnIEQq;
using p3tgxJ5hdG55iiNLke;
using QTQRPjILte2Wq6lFhb8;
using QYZUFkIXV5jZBjojB57;
using VGYb5Gs0MZKAitLivh;
using VIR3VTIKWGHOyU0ZIgp;
using vQsDAYIMDYdDsGr2uwc;
using wkO5x2I5eSNZnwOqeYC;
using XpZO05cWCNiiyEwdPe;
using YlLKU1Ia8nK2s4o22pf;
using YoBeYCIkbjglkeGsQKA;

namespace Licensing
{
  internal class LicenseActivator : IDisposable
  {
    /// <summary>
    /// Set to true by ReportInvalidActivation before it reloads, and reset by FileDownloaded after
    /// a successful download; while it is true, CheckLicensedState ignores the license file.
    /// </summary>
    private bool internalSavingConfig;
    /// <summary>
    /// Limits CopyKeyFileFromStudioToIDEIfNeeded to a single attempt per instance.
    /// </summary>
    private bool keysServerResetPerformed;
    /// <summary>
    /// Holds the watcher's Enabled value that LockFields saved and UnlockFields puts back.
    /// </summary>
    private bool monitorWasEnabled;
    /// <summary>
    /// Key given to ActivateSilently, kept until VerifyLicense hands it to licenseHandler; while it
    /// is set, watcher events are handled at once instead of after a delay.
    /// </summary>
    private string activationTempKey;
    /// <summary>
    /// Edition of the first activation applied; set only while empty, and later activations are
    /// compared against it.
    /// </summary>
    private string lastDisplayEdition;

    /// <summary>
    /// Created only when the license directory exists; while it is null, LockFields and
    /// UnlockFields do nothing.
    /// </summary>
    private LicenseFileWatcher fileMonitor;
    private LicenseManager activationManager;
    /// <summary>
    /// Last LicenseInfo applied; it is set to null before each reload so that the same file can be
    /// applied again.
    /// </summary>
    private LicenseInfo activation;

    private EventHandler editionChanged;
    private EventHandler activated;
    private EventHandler licenseCleared;

    private LicenseSettings settings;
    private bool trialAllowed;
    private LicenseHandler licenseHandler;
    private LicenseChecker licenseChecker;

    /// <summary>
    /// Raised at the end of every InitializeLicense run, including the reruns started by
    /// DisplaySaveConfigProduct.
    /// </summary>
    public event EventHandler<EventArgs<IProductInfo>> Load;

    /// <summary>
    /// Disposes only the file watcher; the handlers attached in SetLicenseManager stay attached to
    /// the manager.
    /// </summary>
    public void Dispose()
    {
      if (fileMonitor != null)
      {
        fileMonitor.Dispose();
        fileMonitor = null;
      }
    }

    /// <summary>
    /// These handlers run on whichever thread raises them, which can be a thread-pool thread when
    /// the raise comes from ActivateAsync or a background status check.
    /// </summary>
    public void AddEditionChanged(EventHandler value)
    {
      editionChanged += value;
    }

    public void RemoveEditionChanged(EventHandler value)
    {
      editionChanged -= value;
    }

    public void AddActivated(EventHandler value)
    {
      activated += value;
    }

    public void RemoveActivated(EventHandler value)
    {
      activated -= value;
    }

    public void AddLicenseCleared(EventHandler value)
    {
      licenseCleared += value;
    }

    public void RemoveLicenseCleared(EventHandler value)
    {
      licenseCleared -= value;
    }

    public LicenseManager GetLicenseManager()
    {
      return activationManager;
    }

    public void SetLicenseManager(LicenseManager e)
    {
      // Only one manager can be attached, so its handlers are subscribed exactly once.
      if (activationManager != null)
        throw new InvalidOperationException(ResourceKeys.yLy0jABBpt(5808));

      activationManager = e;
      // Gives the manager ActivationManager_Error and ActivationManager_Registered, which send
      // errors to licenseHandler and registrations to ReportInvalidActivation.
      activationManager.j5PNZn5e7C(new EventHandler<LicenseErrorEventArgs>(ActivationManager_Error));
      activationManager.DtMNvhWiER(new EventHandler<LicenseRegisteredEventArgs>(ActivationManager_Registered));
    }

    public LicenseSettings GetSettings()
    {
      return settings;
    }

    public void SetSettings(LicenseSettings e)
    {
      settings = e;
    }

    public bool IsTrialAllowed()
    {
      return trialAllowed;
    }

    public void SetTrialAllowed(bool e)
    {
      trialAllowed = e;
    }

    public LicenseHandler GetLicenseHandler()
    {
      return licenseHandler;
    }

    public LicenseChecker GetLicenseChecker()
    {
      return licenseChecker;
    }

    public void SetLicenseChecker(LicenseChecker e)
    {
      licenseChecker = e;
    }

    /// <summary>
    /// Runs the status check on the thread pool and returns at once; nobody awaits the task.
    /// Statuses not listed below cause no action.
    /// </summary>
    public void CheckStatusInBackground(IProductInfo product)
    {
      Task.Run(() =>
      {
        switch (GetActivationStatus(product))
        {
          case LisenseStatus.Expired:
            LicenseNotifier.agGL1PBVI1().HbPLgoWrUP();
            break;

          case LisenseStatus.ExpiredInTwoWeeksOrLess:
            LicenseNotifier.agGL1PBVI1().iUxLpQjB6V();
            break;

          case LisenseStatus.OutOfDate:
            // Activates again with the key that licenseHandler returns, with configuration
            // fallback turned off; this runs synchronously inside the task.
            ActivateSilently(product, licenseHandler.b69NW211dL(product), CancellationToken.None, false);
            break;

          case LisenseStatus.None:
            // A status of None deletes the license file for the current edition and reloads with
            // the user message turned on.
            ReportInvalidActivation(product, LicenseState.vSfS4Ut0Kj(), true);
            break;
        }
      });
    }

    public void InitializeLicense(IProductInfo product)
    {
      // The handler must exist before any check, and the copy must run before CheckLicensedState
      // so that a copied file is found.
      CreateLicenseHandlerIfNeeded(product);
      WatchActivationFileCreation(product);
      CopyKeyFileFromStudioToIDEIfNeeded(product);

      bool licenseIsChecked = CheckLicensedState(product);
      if (!licenseIsChecked)
        licenseIsChecked = CheckLicensedStateForTrial(product);
      // The network configuration is tried only when neither the file nor the trial gave a
      // license.
      if (!licenseIsChecked && CheckLicensedStateForNetworkConfig(product))
        Devart.SytaTor.Trial.ProductLicense.P1SOR6XJA9();

      Load?.Invoke(this, new EventArgs<IProductInfo>(product));
    }

    /// <summary>
    /// Copies the given file over the current edition's license file, creating the directory if
    /// needed; the watcher is paused so the copy raises no event, and FileDownloaded then reloads
    /// the license.
    /// </summary>
    public void InstallLicenseFile(string filePath, string installValue, IProductInfo product)
    {
      string dir = LicensePaths.pcGTYLFChU(product);

      if (!System.IO.Directory.Exists(dir))
        System.IO.Directory.CreateDirectory(dir);

      string file = System.IO.Path.Combine(dir, LicensePaths.AaJTW6YqH1(product, LicenseState.vSfS4Ut0Kj()));

      LockFields();

      try
      {
        File.Copy(filePath, file, true);
        FileDownloaded(true, product);
      }
      finally
      {
        UnlockFields();
      }
    }

    /// <summary>
    /// The token goes to the manager, not to StartNew, so the task always starts and cancellation
    /// depends on the manager.
    /// </summary>
    public async Task<LicenseActivationResult> ActivateAsync(
      IProductInfo product,
      string key,
      CancellationToken activationCancel,
      bool canActivateWithConfig)
    {
      return await Task.Factory.StartNew(() => ActivateSilently(product, key, activationCancel, canActivateWithConfig));
    }

    /// <summary>
    /// Registers the current license number again, first for the current edition and then for the
    /// editions of the other license files found.
    /// </summary>
    public async Task<LicenseActivationResult> RegisterAsync(IProductInfo product, CancellationToken activationCancel)
    {
      return await Task.Factory.StartNew(() => ActivateSilently_Internal(product, activationCancel));
    }

    public void PublishLicenseEvent(IProductInfo product)
    {
      // Nothing is published when licenseHandler.qOxNdEabfZ returns false.
      if (!licenseHandler.qOxNdEabfZ(product))
        return;

      // When a license number is set but the manager reports None, the handler is called instead
      // of publishing.
      if (!string.IsNullOrEmpty(LicenseState.LicenseNumber) && GetActivationStatus(product) == LisenseStatus.None)
      {
        licenseHandler.DSiNqJsRPs(product);
        return;
      }

      try
      {
        string key = licenseHandler.b69NW211dL(product);
        var ea = new LicenseActivationMessage();
        ea.O7LyaXtjCp(product);
        ea.ActivationKey = key;
        var eventArgs = ea;

        // Sends the product and its key to the rest of the shell through the shared event
        // aggregator.
        SharedEventAggregator.GetInstance().GetEvent<ShellEvent>().Publish(eventArgs);
      }
      catch (FlexLicenseException)
      {
        licenseHandler.Tj8NAkn6WU(null, product);
      }
    }

    /// <summary>
    /// Returns false when a reload is pending or no file exists. Returns true after calling the
    /// handler, even when SetLicenseActivation rejected the file, for example because the same file
    /// is already applied or the edition changed. Accepted files that leave the state unlicensed
    /// are deleted or renamed, and the method returns false.
    /// </summary>
    private bool CheckLicensedState(IProductInfo product)
    {
      string file = LicensePaths.jHBT44y6dA(product, LicenseState.vSfS4Ut0Kj());

      if (internalSavingConfig || !File.Exists(file))
        return false;

      if (SetLicenseActivation(licenseChecker.ruuVgG0XSX(z4OdrMIEsUEyoLSMELi.LicenseFile, file), product) && !LicenseState.Licensed)
      {
        CheckValidLicense(file);
        return false;
      }

      licenseHandler.ojoNl50sCf(false, product);
      return true;
    }

    private bool CheckLicensedStateForNetworkConfig(IProductInfo product)
    {
      return SetLicenseActivation(licenseChecker.ruuVgG0XSX(z4OdrMIEsUEyoLSMELi.Network, LicensePaths.ymnTDfdF0t()), product);
    }

    private bool CheckLicensedStateForTrial(IProductInfo product)
    {
      // The value SetLicenseActivation returns is ignored, so a trial counts as found whenever
      // these two conditions hold.
      if (trialAllowed && licenseHandler.oqNNU6mACM(product))
      {
        SetLicenseActivation(licenseChecker.ruuVgG0XSX(z4OdrMIEsUEyoLSMELi.Trial, null), product);
        return true;
      }

      return false;
    }

    /// <summary>
    /// Logs the path and deletes the file if it exists; IOException is only logged, and other
    /// exceptions propagate.
    /// </summary>
    private void DeleteLicenseFile(IProductInfo product, string edition)
    {
      try
      {
        string licenseFile = LicensePaths.jHBT44y6dA(product, edition);

        Logger.opdLew1nkT(ResourceKeys.yLy0jABBpt(5890) + licenseFile);

        if (File.Exists(licenseFile))
          File.Delete(licenseFile);
      }
      catch (IOException ex)
      {
        Logger.R60LkqlcMC(ex.Message);
      }
    }

    private void CreateLicenseHandlerIfNeeded(IProductInfo product)
    {
      if (licenseHandler == null)
        licenseHandler = new DefaultLicenseHandler();
    }

    /// <summary>
    /// Builds the watcher at most once; if the directory is missing, a later InitializeLicense call
    /// tries again.
    /// </summary>
    private void WatchActivationFileCreation(IProductInfo product)
    {
      if (fileMonitor == null
          && Directory.Exists(LicensePaths.pcGTYLFChU(product)))
      {
        fileMonitor = new LicenseFileWatcher(product);

        fileMonitor.AddFileChanged(activationFileMonitor_ActivationFileChanged);
      }
    }

    /// <summary>
    /// Must follow LockFields, in a finally block, so that monitoring resumes even when the guarded
    /// step throws.
    /// </summary>
    private void UnlockFields()
    {
      if (fileMonitor != null)
        fileMonitor.Enabled = monitorWasEnabled;
    }

    private void LockFields()
    {
      if (fileMonitor != null)
      {
        monitorWasEnabled = fileMonitor.Enabled;
        fileMonitor.Enabled = false;
      }
    }

    /// <summary>
    /// Asks the manager with the settings, the license number and LicenseState.vSfS4Ut0Kj(), which
    /// this class uses as the edition argument throughout.
    /// </summary>
    private LisenseStatus GetActivationStatus(IProductInfo product)
    {
      return activationManager.UNnNkoRK9l(settings, product, LicenseState.LicenseNumber, LicenseState.vSfS4Ut0Kj());
    }

    /// <summary>
    /// The number is read once and reused for every extra edition. The first call's result is
    /// returned and the others are discarded. Example: files for editions A, B and C with current
    /// edition B give calls for B, then A and C.
    /// </summary>
    private LicenseActivationResult ActivateSilently_Internal(IProductInfo product, CancellationToken activationCancel)
    {
      LockFields();

      try
      {
        string number = LicenseState.LicenseNumber;

        LicenseActivationResult result = activationManager.fMcNmOjRPQ(
          settings,
          product,
          LicenseState.LicenseNumber,
          LicenseState.vSfS4Ut0Kj(),
          activationCancel);

        foreach (string edition in GetActivationFilesItems(product))
        {
          Logger.opdLew1nkT(ResourceKeys.yLy0jABBpt(5932) + edition);

          if (edition != LicenseState.vSfS4Ut0Kj())
            activationManager.fMcNmOjRPQ(settings, product, number, edition, activationCancel);
        }

        return result;
      }
      finally
      {
        UnlockFields();
      }
    }

    private LicenseActivationResult ActivateSilently(IProductInfo product, string key, CancellationToken activationCancel, bool canActivateWithConfig)
    {
      // Stored before the call so that VerifyLicense can pass the key on once the new license is
      // Licensed.
      activationTempKey = key;

      LockFields();

      try
      {
        LicenseActivationResult result = activationManager.FyhN8xJ2aN(settings, product, key, activationCancel, canActivateWithConfig);
        // The reload starts while the watcher is still paused; UnlockFields runs only after it
        // returns.
        if (result.lIhq50SyKk())
          FileDownloaded(true, product);

        return result;
      }
      finally
      {
        UnlockFields();
      }
    }

    /// <summary>
    /// Deletes the rejected file, or renames it with a suffix, depending on settings; any exception
    /// is ignored.
    /// </summary>
    private void CheckValidLicense(string file)
    {
      try
      {
        if (settings.DeleteInvalidLicense)
        {
          LockFields();

          try
          {
            File.Delete(file);
          }
          finally
          {
            UnlockFields();
          }
        }
        else
        {
          string dir = Path.GetDirectoryName(file);
          // Example: dir/name.ext becomes dir/name plus the suffix, followed by .ext, in the same
          // folder.
          string name = Path.GetFileNameWithoutExtension(file) + ResourceKeys.yLy0jABBpt(5988);
          string newFile = Path.Combine(dir, name + Path.GetExtension(file));

          // File.Move throws if the target exists, so an earlier renamed copy is removed first.
          if (File.Exists(newFile))
            File.Delete(newFile);

          LockFields();

          try
          {
            File.Move(file, newFile);
          }
          finally
          {
            UnlockFields();
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Applies the LicenseInfo to LicenseState and reports whether it was accepted. The same
    /// FileName as the current activation is rejected with no change.
    /// </summary>
    private bool SetLicenseActivation(LicenseInfo activation, IProductInfo product)
    {
      if (this.activation != null && this.activation.FileName == activation.FileName)
        return false;

      LicenseInfo oldInfo = LicenseState.ICaSBxTPJD();
      LicenseState.taPS6MAX7N(activation);

      this.activation = activation;

      // Runs before the edition check, so activated can fire even for an activation that is then
      // rejected.
      VerifyLicense(product);

      if (string.IsNullOrEmpty(lastDisplayEdition))
        lastDisplayEdition = activation.Edition;

      // Example: the first activation with edition X sets lastDisplayEdition to X and returns
      // true; a later one with edition Y raises editionChanged if licensed and returns false.
      if (lastDisplayEdition != this.activation.Edition)
      {
        if (LicenseState.Licensed)
          editionChanged?.Invoke(this, EventArgs.Empty);

        // When gWnVbqBSKo returns true, the previous LicenseInfo is restored in both LicenseState
        // and this instance.
        if (this.activation.gWnVbqBSKo())
        {
          LicenseState.taPS6MAX7N(oldInfo);
          this.activation = oldInfo;
        }

        return false;
      }

      return true;
    }

    /// <summary>
    /// The key argument is used as the edition name when building the file path that is deleted.
    /// </summary>
    private void ReportInvalidActivation(IProductInfo product, string key, bool showUserActivationMessage)
    {
      LockFields();

      try
      {
        DeleteLicenseFile(product, key);
      }
      finally
      {
        UnlockFields();
      }

      licenseHandler.DSiNqJsRPs(product);

      if (showUserActivationMessage)
      {
        // Makes the reload skip the license file, until FileDownloaded resets the flag.
        internalSavingConfig = true;

        Devart.SytaTor.Trial.ProductLicense.P1SOR6XJA9();
        DisplaySaveConfigProduct(product);
      }
    }

    /// <summary>
    /// Clearing activation is needed, because without it SetLicenseActivation would reject
    /// reloading the same file.
    /// </summary>
    private void DisplaySaveConfigProduct(IProductInfo product)
    {
      activation = null;

      licenseCleared?.Invoke(this, EventArgs.Empty);

      InitializeLicense(product);
    }

    /// <summary>
    /// Lisense file names
    /// </summary>
    private string[] GetActivationFilesItems(IProductInfo product)
    {
      // Directory.GetFiles throws DirectoryNotFoundException when the locator directory is
      // missing.
      string path = LicenseFileLocator.kKEl0CW9KU(product);
      string pattern = LicenseFileLocator.o0xlQrVrUf(product) + ResourceKeys.yLy0jABBpt(6008);

      string[] files = Directory.GetFiles(path, pattern);
      List<string> fileNames = new List<string>();

      // Only files that match the regex are kept, and each one contributes its first capture
      // group.
      Regex re = new Regex(ResourceKeys.yLy0jABBpt(6014));

      foreach (string file in files)
      {
        var matchResults = re.Match(file);
        if (matchResults.Success)
          fileNames.Add(matchResults.Groups[1].Value);
      }

      return fileNames.ToArray();
    }

    private void activationFileMonitor_ActivationFileChanged(object sender, LicenseFileChangedEventArgs e)
    {
      // FileSystemWatcher events arrive on thread-pool threads. With no activation pending, the
      // reload waits 1000 ms and is then marshalled through ServiceManager.SyncInvoke; during an
      // activation it runs at once on the watcher's thread.
      if (string.IsNullOrEmpty(activationTempKey))
      {
        Task.Delay(1000).ContinueWith(task =>
          ((ISynchronizeInvoke)ServiceManager.SyncInvoke).Invoke(
            new MethodInvoker(() => FileDownloaded(e.IsValid(), e.Product)),
            null));
      }
      else
      {
        FileDownloaded(e.IsValid(), e.Product);
      }
    }

    /// <summary>
    /// Only a successful download clears internalSavingConfig and notifies; both outcomes reload
    /// the license.
    /// </summary>
    private void FileDownloaded(bool downloaded, IProductInfo product)
    {
      if (downloaded)
      {
        internalSavingConfig = false;
        LicenseNotifier.agGL1PBVI1().MIDLlueIlx();
      }

      DisplaySaveConfigProduct(product);
    }

    /// <summary>
    /// Does nothing when the state is unlicensed; otherwise it raises activated every time.
    /// </summary>
    private void VerifyLicense(IProductInfo product)
    {
      if (!LicenseState.Licensed)
        return;

      if (LicenseState.QSOlbwDtco())
      {
        CheckStatusInBackground(product);

        // The pending key is handed over once and then cleared.
        if (!string.IsNullOrEmpty(activationTempKey))
        {
          licenseHandler.Tj8NAkn6WU(activationTempKey, product);
          activationTempKey = null;
        }
      }

      activated?.Invoke(this, EventArgs.Empty);
    }

    private void ActivationManager_Registered(object sender, LicenseRegisteredEventArgs e)
    {
      // Passes the hardware id as the edition for file deletion, and shows the message unless
      // KI7bdPuthe returns true.
      ReportInvalidActivation(e.Product, e.HardwareId, !e.KI7bdPuthe());
    }

    private void ActivationManager_Error(object sender, LicenseErrorEventArgs e)
    {
      licenseHandler.Tj8NAkn6WU(e.Jj4q78Yv12(), e.Product);
    }

    private void CopyKeyFileFromStudioToIDEIfNeeded(IProductInfo product)
    {
      if (keysServerResetPerformed)
        return;

      // The flag is set before the work, so a failed copy is not retried.
      keysServerResetPerformed = true;

      LockFields();

      try
      {
        string studioDir = LicensePaths.pcGTYLFChU(product);
        string fileName = LicensePaths.cIjTmW0mWt(product) + ResourceKeys.yLy0jABBpt(6008);

        string studioFileName = Directory.GetFiles(studioDir, fileName).FirstOrDefault();
        string ideFileName = LicensePaths.jHBT44y6dA(product, LicenseState.vSfS4Ut0Kj());

        // Copies the first matching file only when the target is missing, so an existing license
        // file is never overwritten.
        if (studioFileName != null && !File.Exists(ideFileName))
          File.Copy(studioFileName, ideFileName);
      }
      catch
      {
      }
      finally
      {
        UnlockFields();
      }
    }

    /// <summary>
    /// isValid records whether the watched file existed when the event was raised.
    /// </summary>
    private class LicenseFileChangedEventArgs : EventArgs
    {
      private bool isValid;

      public LicenseFileChangedEventArgs(IProductInfo product, bool isValid)
      {
        Product = product;
        this.isValid = isValid;
      }

      public IProductInfo Product { get; private set; }

      public bool IsValid()
      {
        return isValid;
      }
    }

    /// <summary>
    /// Watches the folder of the current edition's license file and passes on only the events for
    /// that exact path. The path is fixed at construction, so later edition changes are not
    /// followed.
    /// </summary>
    private class LicenseFileWatcher : IDisposable
    {
      private IProductInfo product;
      private string fileName;
      private FileSystemWatcher watcher;
      private EventHandler<LicenseFileChangedEventArgs> fileChanged;

      public LicenseFileWatcher(IProductInfo product)
      {
        this.product = product;
        fileName = LicensePaths.jHBT44y6dA(product, LicenseState.vSfS4Ut0Kj());
        watcher = new FileSystemWatcher(Path.GetDirectoryName(fileName), ResourceKeys.yLy0jABBpt(12504));
        watcher.Deleted += Watcher_CreatedDeleted;
        watcher.Created += Watcher_CreatedDeleted;
        watcher.Renamed += Watcher_Renamed;
        // Events start arriving as soon as the constructor finishes.
        Enabled = true;
      }

      public void Dispose()
      {
        if (watcher != null)
        {
          watcher.Dispose();
          watcher = null;
        }
      }

      /// <summary>
      /// Setting this to false stops event delivery but keeps the watcher.
      /// </summary>
      public bool Enabled
      {
        get => watcher.EnableRaisingEvents;
        set => watcher.EnableRaisingEvents = value;
      }

      public void AddFileChanged(EventHandler<LicenseFileChangedEventArgs> value)
      {
        fileChanged += value;
      }

      public void RemoveFileChanged(EventHandler<LicenseFileChangedEventArgs> value)
      {
        fileChanged -= value;
      }

      private void OnFileChanged()
      {
        // A delete, or a rename away from the path, reports invalid, because the file no longer
        // exists.
        fileChanged?.Invoke(this, new LicenseFileChangedEventArgs(product, File.Exists(fileName)));
      }

      private void Watcher_Renamed(object sender, RenamedEventArgs e)
      {
        // A rename counts in either direction, whether the file is renamed onto the watched path
        // or away from it.
        if (fileName == e.OldFullPath || fileName == e.FullPath)
          OnFileChanged();
      }

      private void Watcher_CreatedDeleted(object sender, FileSystemEventArgs e)
      {
        if (fileName == e.FullPath)
          OnFileChanged();
      }
    }
  }
}
