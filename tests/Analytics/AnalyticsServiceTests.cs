using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Devart.AnalyticsCore;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Analytics
{
  public class AnalyticsServiceTests
  {
    private class DataSource : IAnalyticsStartupDataSource
    {
      private readonly object data;

      public DataSource(object data)
      {
        this.data = data;
      }

      public object GetData() => data;
    }

    private static string StartBackend(out HttpListener listener)
    {
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      string host = "http://127.0.0.1:" + port + "/";
      listener = new HttpListener();
      listener.Prefixes.Add(host);
      listener.Start();
      Environment.SetEnvironmentVariable("SEGMENT_HOST", host);
      return host;
    }

    private static JObject Receive(HttpListener listener, int timeout)
    {
      Task<HttpListenerContext> request = listener.GetContextAsync();
      if (!request.Wait(timeout))
        return null;
      string body = new StreamReader(request.Result.Request.InputStream).ReadToEnd();
      request.Result.Response.Close();
      return JObject.Parse(body);
    }

    [Fact]
    public void EventsReachBackendWithMergedProperties()
    {
      StartBackend(out HttpListener listener);
      using (listener)
      using (AnalyticsService service = new AnalyticsService())
      {
        service.Load(true, "test-key");
        service.TrackLaunch(new[] { new DataSource(new { edition = "Express" }), new DataSource(new { version = "1.0" }) });
        Task<JObject> received = Task.Run(() => Receive(listener, 10000));
        service.Flush();

        JObject batch = received.Result;
        Assert.True(service.AnalyticEnabled);
        JToken launch = batch["batch"][1];
        Assert.Equal("identify", (string)batch["batch"][0]["type"]);
        Assert.Equal("Application.Launch", (string)launch["event"]);
        Assert.Equal("Express", (string)launch["properties"]["edition"]);
        Assert.Equal("1.0", (string)launch["properties"]["version"]);
        Assert.False(string.IsNullOrEmpty((string)launch["properties"]["aliasId"]));
      }
    }

    [Fact]
    public void NothingIsSentWhenAnalyticsIsOff()
    {
      StartBackend(out HttpListener listener);
      using (listener)
      using (AnalyticsService service = new AnalyticsService())
      {
        service.Load(false);
        service.TrackFeature("Compare");
        Task<JObject> received = Task.Run(() => Receive(listener, 1000));
        service.Flush();

        Assert.False(service.AnalyticEnabled);
        Assert.Null(received.Result);
      }
    }
  }
}
