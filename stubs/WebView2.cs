// Stand-in for the WebView2 browser control (its runtime is Windows-only) and for the DevTools
// context of WebView2.DevTools.Dom: a plain text control that loads each page over HTTP, shows
// it as text, reports every response, keeps a history file in its user data folder and refuses
// the URLs it is told to block. It runs no scripts and loads no images.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : TextBox
    {
        private static readonly HttpClient Http = new HttpClient();
        private CancellationTokenSource Cancel = new CancellationTokenSource();
        private Uri source;

        public string UserDataFolder { get; set; }
        public string[] BlockedUrls { get; set; } = new string[0];

        /// <summary>Raised with the URL and body of every response.</summary>
        public event Action<string, string> ResponseReceived;

        public WebView2()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
        }

        public Uri Source
        {
            get => source;
            set => _ = NavigateAsync(value.ToString());
        }

        /// <summary>Loads the page and returns its body, or null when it is blocked or fails.</summary>
        public async Task<string> NavigateAsync(string url)
        {
            source = new Uri(url);
            if (BlockedUrls.Any(url.Contains))
            {
                Text = "Blocked: " + url;
                return null;
            }
            try
            {
                var response = await Http.GetAsync(source, Cancel.Token);
                var body = await response.Content.ReadAsStringAsync();
                if (UserDataFolder != null)
                    File.AppendAllText(Path.Combine(UserDataFolder, "History"), url + Environment.NewLine);
                Text = url + Environment.NewLine + Environment.NewLine + body;
                ResponseReceived?.Invoke(url, body);
                return response.IsSuccessStatusCode ? body : null;
            }
            catch (Exception ex)
            {
                Text = url + ": " + ex.Message;
                return null;
            }
        }

        public void Stop()
        {
            Cancel.Cancel();
            Cancel = new CancellationTokenSource();
        }
    }
}

namespace WebView2.DevTools.Dom
{
    public class WebView2DevToolsContext
    {
        public Task DisposeAsync() => Task.CompletedTask;
    }
}
