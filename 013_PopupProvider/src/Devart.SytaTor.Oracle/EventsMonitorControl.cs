/*
 * Provides a tool window that sends and receives Oracle alerts and pipe messages, and writes each
 * event as a timestamped entry in a read-only rich text log. The user picks the event type (Alert
 * or Pipe) and a name, then sends text, polls alerts once, or listens to alerts on a timer that
 * ticks every three seconds. Pipe messages are only read on demand. Every database call borrows a
 * connection from ConnectionSupport through LockIDbConnection and returns it with
 * UnlockIDbConnection. The listening alerter keeps its borrowed connection across ticks, while
 * sends and pipe reads give theirs back before they return. The alert name, the pipe name and the
 * recent-entry lists are read from the current user's registry in the constructor and written back
 * on dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using Devart.Data.Oracle;
using Devart.SytaTor.Oracle;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using Devart.SytaTor;
using Devart.SytaTor.Common;
using Devart.SytaTor.Controls;

namespace Devart.SytaTor.Oracle
{
  [ToolWindow(Id = "EBD84CA5-9008-41f3-BF8C-4E8A8DCF48F7",
    ImageId = 20003, Name = "EventMonitor", Resource = typeof(OracleSR),
    Feature = "EventMonitor")]
  internal class EventsMonitorControl : ConnectableToolWindowControl
  {
    #region Fields
    
    /// <summary>
    /// Long-lived alerter used only for receiving; InitializeComponent creates it and sets its
    /// Timeout and Interval to 0. While listening it holds a locked connection, which
    /// StopListenAlert, connection_StateChange, SetConnectionSupport or an error releases.
    /// </summary>
    private OracleAlerter oraAlerter;
    /// <summary>
    /// One pipe object serves both sending and receiving; it gets a connection only for the length
    /// of each call.
    /// </summary>
    private OraclePipe oraPipe;
    private OpenMode FTypeMonitor;
    /// <summary>
    /// True while alerts are being polled, and briefly during each pipe send or receive; while set,
    /// the name and type editors are disabled.
    /// </summary>
    private bool FListenAlert;
    private Timer FTimer;
    /// <summary>
    /// Reentrancy guard: while set, TryGetAlertImpl returns at once, so a timer tick cannot start a
    /// second alert-draining loop.
    /// </summary>
    private bool FBlockTimer;
    /// <summary>
    /// The alert name and the pipe name are kept apart so that switching the event type restores
    /// the name last used for that type.
    /// </summary>
    private string FAlertName = string.Empty;
    private string FPipeName = string.Empty;
    /// <summary>
    /// These lists only carry data to and from the registry; the combo box items hold the live
    /// recent entries.
    /// </summary>
    private MruList FRecentNamesList = new MruList();
    private MruList FRecentMessagesList = new MruList();
    private EventHandler stateChangeHandler;

    private Bar barAuxiliary;
    private BarStaticItem lbEventType;
    private BarEditItem bhbType;
    private RepositoryItemComboBox cbEventTypeRepository;
    private BarStaticItem lbName;
    private BarEditItem bhbEventNames;
    private RepositoryItemMRUEdit cbEventNamesRepository;
    private BarButtonItem bhbStartGetAlerts;
    private BarButtonItem bhbGetMessage;
    private BarStaticItem lbSendText;
    private BarEditItem bhbSendText;
    private RepositoryItemComboBox cbSendTextRepository;
    private BarButtonItem bhbSendMessage;
    private BarButtonItem bhbClear;
    private RichTextBox edEvents;
    private System.ComponentModel.Container components;
    
    #endregion
    #region  Constructors
    
    /// <summary>
    /// InitializeComponent must run first, because UpdateHints and LoadRegistrySettings both write
    /// into the bar items and repositories it creates.
    /// </summary>
    public EventsMonitorControl() : base(Constants.OracleProviderId)
    {
      InitializeComponent();
      UpdateHints();
      // The delegate is stored so that SetConnectionSupport can remove exactly the instance it
      // added.
      stateChangeHandler = new EventHandler(connection_StateChange);
      edEvents.ReadOnly = true;
      HelpKeyword = HelpKeywords.EventMonitor;
      FRecentNamesList.MaxCount = 10;
      FRecentNamesList.ItemName = "EventName";
      FRecentMessagesList.MaxCount = 10;
      FRecentMessagesList.ItemName = "EventMessage";

      oraPipe = new OraclePipe();
      oraPipe.ReceiveTimeout = 0;
      oraPipe.SendTimeout = 0;
        
      // A missing registry key leaves both names empty; load errors are reported, not thrown, so
      // construction still completes.
      LoadRegistrySettings();

      // Subscribes to style changes and applies the current colors once the visual style service
      // is available.
      ServiceManager.DoWhenServiceCreated<IVisualStyleService>(service =>
        {
          service.StyleChanged += service_StyleChanged;
          ApplySkin(service);
        }, null);
      // Lets the window stop alert polling when its hosting tool window is hidden.
      ServiceManager.Windows.WindowDeactivated += Windows_WindowDeactivated;
    }

    /// <summary>
    /// Registry settings are saved only on the disposing path, so recent entries persist only when
    /// the window is disposed explicitly.
    /// </summary>
    protected override void Dispose(bool e)
    {
      if (e)
      {
        oraAlerter.Dispose();
        oraPipe.Dispose();
        SaveRegistrySettings();
        IVisualStyleService service = ServiceManager.TryGetService<IVisualStyleService>();
        if (service != null)
          service.StyleChanged -= service_StyleChanged;
        if (barManager != null)
        {
          barManager.Dispose();
          barManager = null;
        }
        if (components != null) 
          components.Dispose();
      }
      base.Dispose(e);
    }

    #endregion
    #region Properties
    
    private OpenMode Mode
    {
      get { return FTypeMonitor; }
      // Refreshes the toolbar only when the mode actually changes.
      set
      {
        if (FTypeMonitor == value)
          return;
        FTypeMonitor = value;
        UpdateControls();
      }
    }

    private bool ListenAlert
    {
      get { return FListenAlert; }
      // Clearing the flag also stops the poll timer. UpdateControls runs on every assignment, even
      // an unchanged one, so the check button's Down state stays in sync.
      set
      {
        if (FListenAlert != value)
        {
          FListenAlert = value;
          if (!FListenAlert)
            FTimer.Stop();
        }
        UpdateControls();
      }
    }

    private string AlertName
    {
      get
      {
        return FAlertName;
      }
      // The new name is shown in the editor only when its mode is active, so loading both names
      // from the registry displays just the current one.
      set
      {
        if (FAlertName.Equals(value))
          return;
        FAlertName = value;
        if (Mode == OpenMode.Alert)
          bhbEventNames.EditValue = FAlertName;
      }
    }

    private string PipeName
    {
      get
      {
        return FPipeName;
      }
      set
      {
        if (FPipeName.Equals(value))
          return;
        FPipeName = value;
        if (Mode == OpenMode.Pipe)
          bhbEventNames.EditValue = FPipeName;
      }
    }

    #endregion
    #region  Methods

    protected override void InitializeToolbar()
    {
      base.InitializeToolbar();
      bhbClear.ImageIndex = ServiceManager.Images.GetImageIndex(51);
      bhbSendMessage.ImageIndex = ServiceManager.Images.GetImageIndex(53);
      bhbGetMessage.ImageIndex = ServiceManager.Images.GetImageIndex(43);
      bhbStartGetAlerts.ImageIndex = ServiceManager.Images.GetImageIndex(700);
    }

    /// <summary>
    /// Before a new support is attached, the state handler is removed and the alerter's locked
    /// connection is handed back to the old support; the alerter is then pointed at the new support
    /// and the handler is hooked again.
    /// </summary>
    protected override void SetConnectionSupport(IDataConnectionSupport value, bool closeConnection)
    {
      if (ConnectionSupport != null)
      {
        ConnectionSupport.StateChange -= stateChangeHandler;
        if (oraAlerter.Connection != null)
        {
          ConnectionSupport.UnlockIDbConnection(oraAlerter.Connection, true);
          oraAlerter.Connection = null;
        }
      }
      base.SetConnectionSupport(value, closeConnection);
      oraAlerter.ConnectionSupport = ConnectionSupport;
      if (ConnectionSupport != null)
        ConnectionSupport.StateChange += stateChangeHandler;
    }

    /// <summary>
    /// Stops polling and clears the log before the base reload, so no tick runs against a reloaded
    /// connection.
    /// </summary>
    protected override void InternalReload()
    {
      if (FListenAlert)
        StopListenAlert();
      edEvents.Text = string.Empty;
      base.InternalReload();
    }

    #region Registry

    private void LoadRegistrySettings()
    {
      try
      {
        string BaseRegistryKey = ServiceManager.Shell.GetRegistryRoot();
        string Key = BaseRegistryKey + "Tool Windows\\Event Monitor\\";
        Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Key);
        if (regKey != null)
        {
          try
          {
            // Values are assigned through the properties, so the one for the active mode also
            // appears in the name editor.
            AlertName = (string)regKey.GetValue("AlertName", string.Empty);
            PipeName = (string)regKey.GetValue("PipeName", string.Empty);
            FRecentNamesList.LoadFromRegistry(regKey, "Recent Event Names");
            // Stored entries are appended in saved order to the combo items, which are the lists
            // the user actually edits.
            foreach (string item in FRecentNamesList.ItemList)
              cbEventNamesRepository.Items.Add(item);
            FRecentMessagesList.LoadFromRegistry(regKey, "Recent Event Messages");
            foreach (string item in FRecentMessagesList.ItemList)
              cbSendTextRepository.Items.Add(item);
          }
          finally
          {
            regKey.Close();
          }
        }
      }
      catch (Exception e)
      {
        ServiceManager.HandleException(this, e);
      }
    }

    private void SaveRegistrySettings()
    {
      try
      {
        string BaseRegistryKey = ServiceManager.Shell.GetRegistryRoot();
        string Key = BaseRegistryKey + "Tool Windows\\Event Monitor\\";
        // CreateSubKey creates the key if it is missing, so the first save succeeds on a clean
        // profile.
        Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Key);
        if (regKey != null)
        {
          try
          {
            regKey.SetValue("AlertName", FAlertName);
            regKey.SetValue("PipeName", FPipeName);
            // The lists are rebuilt from the current combo items before saving, which makes the
            // combo contents the saved source of truth.
            FRecentNamesList.ItemList.Clear();
            foreach (string item in cbEventNamesRepository.Items)
              FRecentNamesList.AddItem(item);
            FRecentNamesList.SaveToRegistry(regKey, "Recent Event Names");
            FRecentMessagesList.ItemList.Clear();
            foreach (string item in cbSendTextRepository.Items)
              FRecentMessagesList.AddItem(item);
            FRecentMessagesList.SaveToRegistry(regKey, "Recent Event Messages");
          }
          finally
          {
            regKey.Close();
          }
        }
      }
      catch (Exception e)
      {
        ServiceManager.HandleException(this, e);
      }
    }
    
    #endregion
    
    /// <summary>
    /// Enable or disable controls
    /// </summary>
    protected override void UpdateControls()
    {
      base.UpdateControls();
      // Worked case: in Pipe mode with a connection and the name "Q", the listen button is
      // disabled (alerts only), Get is enabled while not listening, and Send is enabled. A null or
      // empty name disables every action that needs a name.
      bool connectionExists = ConnectionSupport != null;
      bool nameExists = bhbEventNames.EditValue != null &&
        (string)bhbEventNames.EditValue != string.Empty;
      bhbStartGetAlerts.Enabled = connectionExists && (FTypeMonitor == OpenMode.Alert) && nameExists;
      bhbEventNames.Enabled = connectionExists && !FListenAlert;
      bhbType.Enabled = connectionExists && !FListenAlert;
      bhbGetMessage.Enabled = connectionExists && !FListenAlert && nameExists;
      bhbStartGetAlerts.Down = FListenAlert;
      bhbSendMessage.Enabled = connectionExists && nameExists;
      bhbSendText.Enabled = connectionExists;
    }

    private string TextForSend(string line)
    {
      // An empty message is logged with the GlossaryRes.Empty placeholder so the entry still shows
      // visible text; null passes through unchanged.
      if (line == string.Empty)
        return GlossaryRes.Empty;
      return line;
    }

    private void SendOutTextMessage(string line)
    {
      // Maintains the recent-messages list: it is trimmed from the end, and any existing copy of
      // the line is removed before the line is put at the front, so it appears only once.
      while (cbSendTextRepository.Items.Count > 10)
        cbSendTextRepository.Items.RemoveAt(cbSendTextRepository.Items.Count - 1);
      if (cbSendTextRepository.Items.Contains(line))
        cbSendTextRepository.Items.Remove(line);
      if (cbSendTextRepository.Items.Count == 0)
        cbSendTextRepository.Items.Add(line);
      else
        cbSendTextRepository.Items.Insert(0, line);
      
      // The lock serializes sending with StartTryGetAlert, which takes the same lock.
      lock(this)
      {
        switch (FTypeMonitor)
        {
          case OpenMode.Alert:
            SendOutAlert(line);
            break;
          case OpenMode.Pipe:
            SendOutPipe(line);
            break;
        }
      }
      bhbSendText.EditValue = string.Empty;
    }

    private void SendOutAlert(string line)
    {
      // A fresh alerter is used for signaling, so sending never touches the listener's connection
      // or its state.
      OracleAlerter alerter = new OracleAlerter();
      alerter.ConnectionSupport = ConnectionSupport;
      alerter.AlertName = AlertName;
      // Nothing is sent when the alert name is blank or only whitespace.
      if (line != null && AlertName.Trim() != string.Empty)
      {
        try
        {
          ConnectionSupport.Open();
          alerter.Connection = (OracleConnection)ConnectionSupport.LockIDbConnection(null);
          try
          {
            alerter.Signal(line);
            edEvents.Text += string.Format(OracleSR.EventMonitorSentAlert + "{3}{3}",
              DateTime.Now.ToString(), AlertName, TextForSend(line), Environment.NewLine);
          }
          catch (Exception E)
          {
            // The inner catch logs Oracle or fatal errors and clears the listening flag; the outer
            // catch handles failures from Open or from locking.
            ShowException(E, ConnectionSupport.IsFatalError(E));
          }
          finally
          {
            if (alerter.Connection != null)
            {
              ConnectionSupport.UnlockIDbConnection(alerter.Connection, false);
              alerter.Connection = null;
            }
          }
        }
        catch (Exception e)
        {
          ServiceManager.HandleException(this, e);
        }
        // While listening, polls immediately so the alert just sent shows up without waiting for
        // the next tick. This is skipped if ShowException has already cleared the flag.
        if (FListenAlert)
          TryGetAlertImpl(false);
      }
    }

    private void SendOutPipe(string line)
    {
      // The pipe message is always sent as VarChar.
      OraclePipeMessage oraMessage = new OraclePipeMessage(line, OracleDbType.VarChar); 
      // Setting the flag disables the name and type editors during the send; the finally block
      // resets it, which also stops the timer.
      ListenAlert = true;
      oraPipe.PipeName = PipeName;
      try
      {
        ConnectionSupport.Open();
        oraPipe.Connection = (OracleConnection)ConnectionSupport.LockIDbConnection(null);
        try
        {
          oraPipe.Send(oraMessage);
          edEvents.Text += string.Format(OracleSR.EventMonitorSentAlert + "{3}{3}",
            DateTime.Now.ToString(), PipeName, TextForSend(oraMessage.Value.ToString()), Environment.NewLine);
        }
        catch (Exception E)
        {
          ShowException(E, ConnectionSupport.IsFatalError(E));
        }
        finally
        {
          // The connection goes back to the support even when the send fails.
          if (oraPipe.Connection != null)
          {
            ConnectionSupport.UnlockIDbConnection(oraPipe.Connection, true);
            oraPipe.Connection = null;
          }
          ListenAlert = false;
        }
      }
      catch (Exception e)
      {
        ServiceManager.HandleException(this, e);
      }
    }

    private void StartTryGetAlert(bool onlySingle)
    {
      lock (this)
      {
        switch (FTypeMonitor)
        {
          case OpenMode.Alert:
            // Returns if the alerter is already active, so repeated clicks start only one
            // listener.
            if (oraAlerter.Active)
              return;
            try
            {
              // Keeps the alerter's name in step with the editor before the first wait.
              if (!oraAlerter.AlertName.Equals(bhbEventNames.EditValue))
                oraAlerter.AlertName = AlertName;
              // Drains pending alerts first. The timer starts and the listening state is set only
              // if the connection is still open afterwards, because a failed drain leaves it
              // closed or released.
              TryGetAlertImpl(onlySingle);
              if (ConnectionSupport.IsOpen)
              {
                FTimer.Start();
                ListenAlert = true;
              }
            }
            catch (Exception e)
            {
              ServiceManager.HandleException(this, e);
            }
            break;
          case OpenMode.Pipe:
            // A pipe read is a single receive, not continuous listening; the flag is set only to
            // lock the editors and is cleared in finally.
            ListenAlert = true;
            oraPipe.PipeName = PipeName;
            try
            {
              OraclePipeMessageCollection Messages = null;
              ConnectionSupport.Open();
              oraPipe.Connection = (OracleConnection)ConnectionSupport.LockIDbConnection(null);
              try
              {
                Messages = oraPipe.Receive();
              }
              catch (Exception E)
              {
                ShowException(E, ConnectionSupport.IsFatalError(E));
                // Rethrows after logging so the outer catch also reports the error and skips
                // writing message lines; the connection is still released in the inner finally.
                throw;
              }
              finally
              {
                if (oraPipe.Connection != null)
                {
                  ConnectionSupport.UnlockIDbConnection(oraPipe.Connection, true);
                  oraPipe.Connection = null;
                }
              }
              // A null or empty result writes one "no messages" line; otherwise each message gets
              // its own timestamped entry.
              if (Messages == null || Messages.Count == 0)
                  edEvents.Text += string.Format(OracleSR.EventMonitorNoPipeMessages + "{2}{2}",
                  oraPipe.PipeName, DateTime.Now.ToString(), Environment.NewLine);
              else
                foreach (OraclePipeMessage message in Messages)
                  edEvents.Text += string.Format(OracleSR.EventMonitorReceivedPipe + "{3}{3}",
                  DateTime.Now.ToString(), oraPipe.PipeName, TextForSend(message.ToString()), Environment.NewLine);
            }
            catch (Exception e)
            {
              ServiceManager.HandleException(this, e);
            }
            finally
            {
              ListenAlert = false;
            }
            break;
        }
      }
    }

    private void StopListenAlert()
    {
      // Stops the timer first so no tick can lock a new connection after this one is released.
      FTimer.Stop();
      ListenAlert = false;
      if (oraAlerter.Connection != null)
      {
        ConnectionSupport.UnlockIDbConnection(oraAlerter.Connection, true);
        oraAlerter.Connection = null;
      }
    }

    private void TryGetAlertImpl(bool onlySingle)
    {
      // Ends at once if a drain is already running, for example when a tick arrives during a
      // send-triggered poll.
      if (FBlockTimer)
        return;
      FBlockTimer = true;
      try
      {
        ConnectionSupport.Open();
        // The connection is locked only on the first call and kept across ticks; later calls reuse
        // it.
        if (oraAlerter.Connection == null)
          oraAlerter.Connection = (OracleConnection)ConnectionSupport.LockIDbConnection(null);

        try
        {
          oraAlerter.AlertName = FAlertName;
          // WaitAlert is called again and again until it returns null, so every queued alert is
          // logged in one call. The "no alerts" line is written only when the first wait finds
          // nothing and onlySingle is set, so idle timer ticks stay silent.
          OracleAlert alert = oraAlerter.WaitAlert();
          if (alert == null && onlySingle)
            edEvents.Text += string.Format(OracleSR.EventMonitorNoAlerts + "{2}{2}",
              AlertName, DateTime.Now.ToString(), Environment.NewLine);
          while (alert != null)
          {
            edEvents.Text += string.Format(OracleSR.EventMonitorReceivedAlert + "{3}{3}",
              DateTime.Now.ToString(), alert.Name, TextForSend(alert.Message), Environment.NewLine);
            alert = oraAlerter.WaitAlert();
          }
        }
        catch(Exception E)
        {
          // On error the connection is returned before logging and rethrowing, so the next attempt
          // locks a fresh one.
          if (oraAlerter.Connection != null)
          {
            ConnectionSupport.UnlockIDbConnection(oraAlerter.Connection, true);
            oraAlerter.Connection = null;
          }
          ShowException(E, ConnectionSupport.IsFatalError(E));
          throw;
        }
      }
      catch (Exception e)
      {
        // Clearing the flag also stops the timer, so one failure ends continuous polling.
        ListenAlert = false;
        ServiceManager.HandleException(this, e);
      }
      finally
      {
        // The guard is reset even after an error, or every later poll would return immediately.
        FBlockTimer = false;
      }
    }

    private void ShowException(Exception e, bool isFatal)
    {
      // Listening always stops here. Only fatal errors and OracleExceptions are written to the
      // log; other errors are left to the caller's HandleException.
      ListenAlert = false;
      if (isFatal || e is OracleException)
        edEvents.Text += string.Format(ErrorsRes.ErrorGeneral, 
          DateTime.Now.ToString() + Environment.NewLine + e.Message + Environment.NewLine + Environment.NewLine);
    }
    
    /// <summary>
    /// Apply visual controls from given skin
    /// </summary>
    /// <param name="service">Skin service</param>
    private void ApplySkin(IVisualStyleService service)
    {
      edEvents.BackColor = service.GetColor(SkinColors.Window);
      edEvents.ForeColor = service.GetColor(SkinColors.WindowText);
    }
    
    #endregion
    #region Component Designer generated code

    /// <summary>
    /// Designer setup. The timer ticks every 3000 ms for alert polling, and the type combo lists
    /// Alert then Pipe, matching indexes 0 and 1 in bhbType_SelectedIndexChanged. Names are limited
    /// to 32 characters and messages to 100. Hints and captions set here are later replaced by
    /// UpdateHints.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      oraAlerter = new OracleAlerter();
      FTimer = new Timer(components);
      barAuxiliary = new Bar();
      lbEventType = new BarStaticItem();
      lbSendText = new BarStaticItem();
      bhbType = new BarEditItem();
      cbEventTypeRepository = new RepositoryItemComboBox();
      lbName = new BarStaticItem();
      bhbEventNames = new BarEditItem();
      cbEventNamesRepository = new RepositoryItemMRUEdit();
      bhbStartGetAlerts = new BarButtonItem();
      bhbGetMessage = new BarButtonItem();
      bhbSendText = new BarEditItem();
      cbSendTextRepository = new RepositoryItemComboBox();
      bhbSendMessage = new BarButtonItem();
      bhbClear = new BarButtonItem();
      edEvents = new RichTextBox();
      barAndDockingController = new StyledBarAndDockingController(components);
      ((ISupportInitialize)barManager).BeginInit();
      ((ISupportInitialize)cbEventTypeRepository).BeginInit();
      ((ISupportInitialize)cbEventNamesRepository).BeginInit();
      ((ISupportInitialize)cbSendTextRepository).BeginInit();
      ((ISupportInitialize)barAndDockingController).BeginInit();
      SuspendLayout();
      // 
      // oraAlerter
      // 
      oraAlerter.Timeout = 0;
      oraAlerter.Interval = 0;
      // 
      // FTimer
      // 
      FTimer.Interval = 3000;
      FTimer.Tick += new EventHandler(FTimer_Tick);
      // 
      // barManager
      // 
      barManager.Bars.AddRange(new Bar[] { barAuxiliary });
      barManager.Form = this;
      barManager.Items.AddRange(new BarItem[] {
        lbEventType,
        bhbType,
        lbName,
        bhbEventNames,
        bhbStartGetAlerts,
        bhbGetMessage,
        bhbSendText,
        lbSendText,
        bhbSendMessage,
        bhbClear });
      barManager.MaxItemId = 11;
      barManager.RepositoryItems.AddRange(new RepositoryItem[] {
        cbEventTypeRepository,
        cbEventNamesRepository,
        cbSendTextRepository });
      // 
      // toolBar
      // 
      toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(lbEventType),
        new LinkPersistInfo(bhbType),
        new LinkPersistInfo(lbName),
        new LinkPersistInfo(BarLinkUserDefines.Width, bhbEventNames, "", false, true, true, 154) });
      // 
      // lbEventType
      // 
      lbEventType.Caption = "Event Type:";
      lbEventType.Border = BorderStyles.NoBorder;
      lbEventType.Id = 0;
      lbEventType.Name = "lbEventType";
      lbEventType.TextAlignment = StringAlignment.Near;
      // 
      // bhbType
      // 
      bhbType.AccessibleName = "cbEventType";
      bhbType.AutoFillWidth = true;
      bhbType.Edit = cbEventTypeRepository;
      bhbType.EditValue = "Alert";
      bhbType.Enabled = false;
      bhbType.Hint = "Type of event";
      bhbType.Id = 2;
      bhbType.Name = "cbEventType";
      // 
      // cbEventTypeRepository
      // 
      cbEventTypeRepository.AutoHeight = false;
      cbEventTypeRepository.BorderStyle = BorderStyles.Default;
      cbEventTypeRepository.Buttons.AddRange(new EditorButton[] {
        new EditorButton(ButtonPredefines.Combo) });
      cbEventTypeRepository.DropDownRows = 2;
      cbEventTypeRepository.Items.AddRange(new object[] { "Alert", "Pipe" });
      cbEventTypeRepository.Name = "cbEventTypeRepository";
      cbEventTypeRepository.TextEditStyle = TextEditStyles.DisableTextEditor;
      cbEventTypeRepository.SelectedIndexChanged += new EventHandler(bhbType_SelectedIndexChanged);
      // 
      // lbName
      // 
      lbName.Caption = "Name:";
      lbName.Border = BorderStyles.NoBorder;
      lbName.Id = 3;
      lbName.Name = "lbName";
      lbName.TextAlignment = StringAlignment.Near;
      // 
      // bhbEventNames
      // 
      bhbEventNames.AccessibleName = "cbEventNames";
      bhbEventNames.AutoFillWidth = true;
      bhbEventNames.Edit = cbEventNamesRepository;
      bhbEventNames.Enabled = false;
      bhbEventNames.Hint = "Name of alert or pipe";
      bhbEventNames.Id = 4;
      bhbEventNames.Name = "cbEventNames";
      bhbEventNames.EditValueChanged += new EventHandler(bhbEventNames_EditValueChanged);
      // 
      // cbEventNamesRepository
      // 
      cbEventNamesRepository.AutoHeight = false;
      cbEventNamesRepository.BorderStyle = BorderStyles.Default;
      cbEventNamesRepository.Buttons.AddRange(new EditorButton[] {
        new EditorButton(ButtonPredefines.Combo) });
      cbEventNamesRepository.MaxLength = 32;
      cbEventNamesRepository.Name = "cbEventNamesRepository";
      // 
      // bhbStartGetAlerts
      // 
      bhbStartGetAlerts.AccessibleName = "btStartGetAlerts";
      bhbStartGetAlerts.ButtonStyle = BarButtonStyle.Check;
      bhbStartGetAlerts.Hint = "Start/Stop listening to alerts";
      bhbStartGetAlerts.Id = 5;
      bhbStartGetAlerts.Name = "btStartGetAlerts";
      bhbStartGetAlerts.ItemClick += new ItemClickEventHandler(bhbStartGetAlerts_ItemClick);
      bhbStartGetAlerts.Enabled = false;
      // 
      // barAuxiliary
      // 
      barAuxiliary.BarName = "barAuixilary";
      barAuxiliary.CanDockStyle = BarCanDockStyle.Top;
      barAuxiliary.DockCol = 0;
      barAuxiliary.DockRow = 1;
      barAuxiliary.DockStyle = BarDockStyle.Top;
      barAuxiliary.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo(lbSendText),
        new LinkPersistInfo(bhbSendText),
        new LinkPersistInfo(bhbSendMessage),
        new LinkPersistInfo(bhbStartGetAlerts, true),
        new LinkPersistInfo(bhbGetMessage),
        new LinkPersistInfo(bhbClear) });
      barAuxiliary.OptionsBar.AllowQuickCustomization = false;
      barAuxiliary.OptionsBar.DisableClose = true;
      barAuxiliary.OptionsBar.DisableCustomization = true;
      barAuxiliary.OptionsBar.DrawDragBorder = false;
      barAuxiliary.OptionsBar.UseWholeRow = true;
      // 
      // bhbGetMessage
      // 
      bhbGetMessage.AccessibleName = "btGetMessage";
      bhbGetMessage.Hint = "Refresh. Get message";
      bhbGetMessage.Id = 6;
      bhbGetMessage.Enabled = false;
      bhbGetMessage.Name = "btGetMessage";
      bhbGetMessage.ItemClick += new ItemClickEventHandler(bhbGetMessage_ItemClick);
      // 
      // bhbSendText
      // 
      bhbSendText.AccessibleName = "cbSendText";
      bhbSendText.AutoFillWidth = true;
      bhbSendText.Edit = cbSendTextRepository;
      bhbSendText.Enabled = false;
      bhbSendText.Hint = "Message to send";
      bhbSendText.Id = 8;
      bhbSendText.Name = "cbSendText";
      // 
      // cbSendTextRepository
      // 
      cbSendTextRepository.AutoHeight = false;
      cbSendTextRepository.BorderStyle = BorderStyles.Default;
      cbSendTextRepository.Buttons.AddRange(new EditorButton[] {
        new EditorButton(ButtonPredefines.Combo) });
      cbSendTextRepository.MaxLength = 100;
      cbSendTextRepository.Name = "cbSendTextRepository";
      cbSendTextRepository.KeyDown += new KeyEventHandler(bhbSendText_KeyDown);
      // 
      // bhbSendMessage
      // 
      bhbSendMessage.AccessibleName = "btSendMessage";
      bhbSendMessage.Hint = "Send message";
      bhbSendMessage.Id = 9;
      bhbSendMessage.Enabled = false;
      bhbSendMessage.Name = "btSendMessage";
      bhbSendMessage.ItemClick += new ItemClickEventHandler(bhbSendMessage_ItemClick);
      // 
      // bhbClear
      // 
      bhbClear.AccessibleName = "btClear";
      bhbClear.Hint = "Clear report text";
      bhbClear.Id = 10;
      bhbClear.Name = "btClear";
      bhbClear.ItemClick += new ItemClickEventHandler(bhbClear_ItemClick);
      // 
      // lbSendText
      // 
      lbSendText.Caption = "Message:";
      lbSendText.Border = BorderStyles.NoBorder;
      lbSendText.Id = 11;
      lbSendText.Name = "SendText";
      lbSendText.TextAlignment = StringAlignment.Near;
      // 
      // edEvents
      // 
      edEvents.AccessibleName = "edEvents";
      edEvents.Dock = DockStyle.Fill;
      edEvents.Location = new Point(0, 47);
      edEvents.Name = "edEvents";
      edEvents.Size = new Size(448, 219);
      edEvents.TabIndex = 4;
      edEvents.Text = "";
      edEvents.BorderStyle = BorderStyle.None;
      edEvents.ScrollBars = RichTextBoxScrollBars.Both;
      edEvents.TextChanged += new EventHandler(edEvents_TextChanged);
      // 
      // EventsMonitorControl
      // 
      BackColor = SystemColors.ControlDark;
      Controls.Add(edEvents);
      Name = "EventsMonitorControl";
      Size = new Size(408, 232);
      ((ISupportInitialize)barManager).EndInit();
      ((ISupportInitialize)cbEventTypeRepository).EndInit();
      ((ISupportInitialize)cbEventNamesRepository).EndInit();
      ((ISupportInitialize)cbSendTextRepository).EndInit();
      ((ISupportInitialize)barAndDockingController).EndInit();
      ResumeLayout(false);
    }

    #endregion
    #region Handlers

    void service_StyleChanged(object sender, EventArgs e)
    {
      ApplySkin((IVisualStyleService)sender);
    }

    /// <summary>
    /// Polls without the "no alerts" line, so empty ticks add nothing to the log.
    /// </summary>
    private void FTimer_Tick(object sender, EventArgs e)
    {
      TryGetAlertImpl(false);
    }

    private void bhbType_SelectedIndexChanged(object sender, EventArgs e)
    {
      ComboBoxEdit combo = sender as ComboBoxEdit;
      if (combo == null)
        return;
      // Mode is set before the editor value, so the resulting EditValueChanged writes the name
      // back into the field for the new mode.
      switch (combo.SelectedIndex)
      {
        case 0:
          Mode = OpenMode.Alert;
          bhbEventNames.EditValue = AlertName;
          break;
        case 1:
          Mode = OpenMode.Pipe;
          bhbEventNames.EditValue = PipeName;
          break;
      }
      // The log is cleared because earlier entries belong to the other event type.
      edEvents.Text = string.Empty;
    }

    private void bhbStartGetAlerts_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Only acts in Alert mode, toggling between starting and stopping continuous listening.
      if (FTypeMonitor == OpenMode.Alert)
      {
        if (ListenAlert)
          StopListenAlert();
        else
          StartTryGetAlert(false);
      }
    }

    private void bhbGetMessage_ItemClick(object sender, ItemClickEventArgs e)
    {
      switch (FTypeMonitor)
      {
        case OpenMode.Alert:
          // Alert mode does a single poll and then stops listening at once, releasing the
          // connection and the timer that StartTryGetAlert may have started.
          StartTryGetAlert(true);
          StopListenAlert();
          break;
        case OpenMode.Pipe:
          StartTryGetAlert(false);
          break;
      }
    }

    private void bhbEventNames_EditValueChanged(object sender, EventArgs e)
    {
      // Writes the backing fields directly rather than the properties, so the editor value is not
      // reassigned from inside its own change event.
      string name = (string)bhbEventNames.EditValue;
      switch (FTypeMonitor)
      {
        case OpenMode.Alert:
          FAlertName = name;
          break;
        case OpenMode.Pipe:
          FPipeName = name;
          break;
      }
      UpdateControls();
    }

    private void bhbSendMessage_ItemClick(object sender, ItemClickEventArgs e)
    {
      // A non-string value such as null is sent as an empty string, which the log shows as the
      // placeholder.
      SendOutTextMessage(
        bhbSendText.EditValue is string ? (string)bhbSendText.EditValue : string.Empty);
    }

    private void bhbSendText_KeyDown(object sender, KeyEventArgs e)
    {
      // Only a plain Enter sends; Enter with Shift, Ctrl or Alt is left to the editor.
      if (e.KeyCode == Keys.Return && e.Modifiers == Keys.None)
      {
        ComboBoxEdit text = (ComboBoxEdit)sender;
        string line = text.Text;
        SendOutTextMessage(line);
        text.Text = string.Empty;
      }
    }

    private void bhbClear_ItemClick(object sender, ItemClickEventArgs e)
    {
      edEvents.Text = string.Empty;
    }

    private void edEvents_TextChanged(object sender, EventArgs e)
    {
      // Moves the caret to the end after each change so the newest entry stays in view.
      edEvents.SelectionStart = edEvents.TextLength;
      edEvents.ScrollToCaret();
    }

    private void Windows_WindowDeactivated(IWindow window)
    {
      if (window is IToolWindow)
      {
        IToolWindow toolWindow = (IToolWindow)window;
        // Stops polling only when this control's tool window and the control itself are both
        // hidden while alerts are being listened to.
        if (toolWindow.HostedControl == this && !Visible && !((IWindow)toolWindow).Visible &&
          (FTypeMonitor == OpenMode.Alert) && FListenAlert)
        {
          StopListenAlert();
        }
      }
    }

    private void connection_StateChange(object sender, EventArgs e)
    {
      // When the connection is no longer open, listening is cleared (which stops the timer) and
      // the alerter's borrowed connection is handed back.
      if (!ConnectionSupport.IsOpen)
      {
        ListenAlert = false;
        if (oraAlerter.Connection != null)
        {
          ConnectionSupport.UnlockIDbConnection(oraAlerter.Connection, true);
          oraAlerter.Connection = null;
        }
      }
    }

    #endregion

    #region UI Localization

    /// <summary>
    /// Replaces the designer's literal hints and captions with localized resource strings; this
    /// must run after InitializeComponent has created the items.
    /// </summary>
    private void UpdateHints()
    {
      bhbStartGetAlerts.Hint = OracleRes.EventsMonitorControl_btStartGetAlerts_Hint;
      lbSendText.Caption = OracleRes.EventsMonitorControl_lbSendText_Caption;
      lbEventType.Caption = OracleRes.EventsMonitorControl_lbEventType_Caption;
      bhbType.Hint = OracleRes.EventsMonitorControl_cbEventType_Hint;
      lbName.Caption = OracleRes.EventsMonitorControl_lbName_Caption;
      bhbEventNames.Hint = OracleRes.EventsMonitorControl_cbEventNames_Hint;
      bhbGetMessage.Hint = OracleRes.EventsMonitorControl_btGetMessage_Hint;
      bhbSendText.Hint = OracleRes.EventsMonitorControl_cbSendText_Hint;
      bhbSendMessage.Hint = OracleRes.EventsMonitorControl_btSendMessage_Hint;
      bhbClear.Hint = OracleRes.EventsMonitorControl_btClear_Hint;
    }

    #endregion
  }
}
