namespace Devart.SytaTor.Oracle
{
  internal static class OracleRes
  {
    public static string EventsMonitorControl_btStartGetAlerts_Hint
    {
      get { return "Start/Stop listening to alerts"; }
    }

    public static string EventsMonitorControl_lbSendText_Caption
    {
      get { return "Message:"; }
    }

    public static string EventsMonitorControl_lbEventType_Caption
    {
      get { return "Event Type:"; }
    }

    public static string EventsMonitorControl_cbEventType_Hint
    {
      get { return "Type of event"; }
    }

    public static string EventsMonitorControl_lbName_Caption
    {
      get { return "Name:"; }
    }

    public static string EventsMonitorControl_cbEventNames_Hint
    {
      get { return "Name of alert or pipe"; }
    }

    public static string EventsMonitorControl_btGetMessage_Hint
    {
      get { return "Refresh. Get message"; }
    }

    public static string EventsMonitorControl_cbSendText_Hint
    {
      get { return "Message to send"; }
    }

    public static string EventsMonitorControl_btSendMessage_Hint
    {
      get { return "Send message"; }
    }

    public static string EventsMonitorControl_btClear_Hint
    {
      get { return "Clear report text"; }
    }
  }
}
