/*
 * Command that opens a fixed URL when executed: mailto links are started through the shell as a
 * process, and other URLs go to MiscUtils.OpenLinkNewWindow with the optional UTM parameters.
 */
using System;
using Devart.Shell.Common.Utils;
using System.Diagnostics;

namespace Devart.Shell.Common
{
  /// <summary>
  /// Implements <see cref="CommandBase"/> for opening url link.
  /// </summary>
  public class OpenUrlCommand: CommandBase
  {
    private string _url;
    private UtmMarkerParameters _utmParams;

    public OpenUrlCommand(string url, UtmMarkerParameters utmParams)
    {
      _url = url;
      _utmParams = utmParams;
    }
    
    public OpenUrlCommand(string url, string utmSourceType) : this(url, new UtmMarkerParameters(utmSourceType))
    {
    }

    /// <summary>
    /// The cast picks the UtmMarkerParameters constructor, since a bare null would be ambiguous
    /// between the two overloads.
    /// </summary>
    public OpenUrlCommand(string url) : this(url, (UtmMarkerParameters)null)
    {
    }

    public override void Execute(object parameter)
    {
      // The command parameter is appended to the URL only for non-mailto links, and it is ignored
      // for mailto links.
      if (_url.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
      {
        var process = new Process();
        process.StartInfo.FileName = _url;
        process.StartInfo.UseShellExecute = true;
        process.Start();
      }
      else
        MiscUtils.OpenLinkNewWindow(_url + parameter, _utmParams);
    }
  }
}
