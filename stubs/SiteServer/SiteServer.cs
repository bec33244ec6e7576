// Stand-in for the classifieds site: a small HTTP server on 127.0.0.1 that serves, from a data
// file, listing pages of ad links by category (the category id ends the path; ?page=N, empty past
// the last page), a page per ad (/item/ID) and each seller's user data as JSON (/api/users/ID).
// Usage: SiteServer.exe PORT DATA_FILE
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace SiteStandIn
{
    public class SiteServer
    {
        private readonly HttpListener Listener = new HttpListener();
        private readonly JObject Data;

        public SiteServer(int port, string dataFile)
        {
            Data = JObject.Parse(File.ReadAllText(dataFile));
            Listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public static void Main(string[] args)
        {
            new SiteServer(int.Parse(args[0]), args[1]).Start();
            Console.WriteLine($"Site stand-in on http://127.0.0.1:{args[0]}/");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            Listener.Start();
            Task.Run(async () =>
            {
                while (Listener.IsListening)
                {
                    var context = await Listener.GetContextAsync();
                    Serve(context);
                }
            });
        }

        public void Stop() => Listener.Stop();

        private void Serve(HttpListenerContext context)
        {
            var path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
            var id = Regex.Match(path, @"\d+$").Value;
            var type = "text/html";
            string body;
            if (path.StartsWith("/api/users/"))
            {
                var user = Data["users"].FirstOrDefault(u => (string)u["id"] == id);
                body = user == null ? null : new JObject { ["data"] = user }.ToString();
                type = "application/json";
            }
            else if (path.StartsWith("/item/"))
            {
                var ad = Data["categories"].SelectMany(c => c["ads"]).FirstOrDefault(a => (string)a["id"] == id);
                body = ad == null ? null : Page((string)ad["title"], $"<p>Seller {ad["seller"]}</p>");
            }
            else
            {
                var category = Data["categories"].FirstOrDefault(c => (string)c["id"] == id);
                var size = (int)Data["pageSize"];
                var page = int.TryParse(context.Request.QueryString["page"], out var n) ? n : 1;
                body = category == null
                    ? Page("Classifieds", string.Concat(Data["categories"].Select(c => $"<p>{c["name"]} ({c["id"]})</p>")))
                    : Page((string)category["name"], string.Concat(category["ads"].Skip((page - 1) * size).Take(size)
                        .Select(a => $"<p><a class=\"ad\" href=\"/item/{a["id"]}\" data-seller=\"{a["seller"]}\">{a["title"]}</a></p>")));
            }
            var bytes = Encoding.UTF8.GetBytes(body ?? "Not found");
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Page(string title, string content) => $"<html><head><title>{title}</title></head><body><h1>{title}</h1>{content}</body></html>";
    }
}
