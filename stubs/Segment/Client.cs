// Stand-in for Segment's .NET analytics client (package "Analytics", not served here).
// It queues identify/track messages and, on Flush, posts them as one JSON batch to the host named by
// the SEGMENT_HOST environment variable or the "Segment.Host" app setting; with no host set, the batch is dropped.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Segment
{
  public class Client : IDisposable
  {
    private readonly string writeKey;
    private readonly List<Dictionary<string, object>> queue = new List<Dictionary<string, object>>();

    public Client(string writeKey)
    {
      this.writeKey = writeKey;
    }

    public static string Host
    {
      get { return Environment.GetEnvironmentVariable("SEGMENT_HOST") ?? ConfigurationManager.AppSettings["Segment.Host"]; }
    }

    public void Identify(string userId, IDictionary<string, object> traits)
    {
      Enqueue(new Dictionary<string, object> { { "type", "identify" }, { "userId", userId }, { "traits", traits } });
    }

    public void Track(string userId, string eventName, IDictionary<string, object> properties)
    {
      Enqueue(new Dictionary<string, object> { { "type", "track" }, { "userId", userId }, { "event", eventName }, { "properties", properties } });
    }

    private void Enqueue(Dictionary<string, object> message)
    {
      message["timestamp"] = DateTime.UtcNow.ToString("o");
      lock (queue)
        queue.Add(message);
    }

    public void Flush()
    {
      Dictionary<string, object>[] batch;
      lock (queue)
      {
        batch = queue.ToArray();
        queue.Clear();
      }
      string host = Host;
      if (batch.Length == 0 || string.IsNullOrEmpty(host))
        return;
      byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { batch }));
      HttpWebRequest request = (HttpWebRequest)WebRequest.Create(host.TrimEnd('/') + "/v1/batch");
      request.Method = "POST";
      request.ContentType = "application/json";
      request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(writeKey + ":"));
      using (Stream stream = request.GetRequestStream())
        stream.Write(body, 0, body.Length);
      using (request.GetResponse())
      {
      }
    }

    public void Dispose()
    {
      lock (queue)
        queue.Clear();
    }
  }
}
