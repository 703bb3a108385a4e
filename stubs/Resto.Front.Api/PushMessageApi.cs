// Stand-in for the remote push message API, on a loopback prefix.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace Resto.Front.Api;

public static class PushMessageApi
{
    public static void Start(string prefix, string application, string token)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                // Unlike the real push service, this stub ignores the method in the URL, answering
                // getApplication and createMessage alike, and only prints notifications.
                var context = listener.GetContext();
                var request = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd())["request"];
                var ok = (string)request["application"] == application && (string)request["auth"] == token;
                if (ok && request["notifications"] is JArray notifications)
                {
                    foreach (var notification in notifications)
                    {
                        Console.WriteLine($"Push to {string.Join(", ", notification["users"])}: {notification["content"]}");
                    }
                }

                context.Response.Close(Encoding.UTF8.GetBytes($"{{\"status_code\":{(ok ? 200 : 210)}}}"), true);
            }
        }) { IsBackground = true }.Start();
    }
}
