/*
 * Wraps a WebView2 control together with its start settings, a DevTools context that is created on
 * request, and events raised at each stage of start-up. InitBrowser makes the session folder the
 * control's user data folder and loads the opening URL. It raises BrowserInitiated before that
 * load and BrowserReady after it. Every page load goes through NavigateAndWaitAsync, which records
 * the URL that IsIt compares against. Responses reported by the control's ResponseReceived event
 * are passed on through ResponseFiltered.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Browser = Microsoft.Web.WebView2.WinForms.WebView2;

namespace Obsalin
{
    /// <summary>
    /// Of these settings, AxBrowser itself reads only SessionFolder, OpeningUrl and IsDebug.
    /// </summary>
    public class ObsalinBrowserConfig
    {
        public string SessionFolder { get; set; }
        public string OpeningUrl { get; set; }
        public bool AutoInitBrowser { get; set; }
        public bool AutoInitDriver { get; set; }
        public bool AutoOpenDevTools { get; set; }
        public bool IsAllowImages { get; set; }
        public bool DeleteFolderBeforeStart { get; set; }
        public bool IsDebug { get; set; }
        public bool IsDefaultImageDetection { get; set; }
    }

    public class ObsalinEventArgs : EventArgs
    {
        public string Url { get; set; }
        public string Body { get; set; }
    }

    /// <summary>The browser the tool drives: its control, its driver and the events of its life.</summary>
    public class AxBrowser
    {
        public ObsalinBrowserConfig Cfg;
        public Browser WebView = new Browser { Dock = DockStyle.Fill };
        public WebView2DevToolsContext Driver;
        public bool IsLoaded;
        /// <summary>
        /// Set by NavigateAndWaitAsync to the URL just loaded, or to "" when that load produced no
        /// body.
        /// </summary>
        private string CurrentUrl = "";

        public event Action BrowserInitiated;
        public event Action BrowserReady;
        public event Action DriverInitiated;
        public event EventHandler<ObsalinEventArgs> ResponseFiltered;

        public AxBrowser(ObsalinBrowserConfig cfg)
        {
            Cfg = cfg;
            // Subscribed once here, so each response the control reports during this object's life
            // is forwarded with this object as the sender.
            WebView.ResponseReceived += (url, body) => ResponseFiltered?.Invoke(this, new ObsalinEventArgs { Url = url, Body = body });
        }

        public async Task<bool> InitBrowser()
        {
            // CreateDirectory also creates any missing parent folders and returns the folder if it
            // already exists, so FullName is an absolute path in both cases.
            WebView.UserDataFolder = Directory.CreateDirectory(Cfg.SessionFolder).FullName;
            BrowserInitiated?.Invoke();
            // BrowserReady fires even when the load gave no body; the returned bool tells the
            // caller whether it did.
            var loaded = await GotoUrl();
            BrowserReady?.Invoke();
            return loaded;
        }

        /// <summary>
        /// A null url means Cfg.OpeningUrl. The result is true only when a body came back within
        /// 30000 ms.
        /// </summary>
        public async Task<bool> GotoUrl(string url = null) => await NavigateAndWaitAsync(url ?? Cfg.OpeningUrl, 30000) != null;

        /// <summary>Loads the page and returns its body, or null when it is refused, fails or times out.</summary>
        public async Task<string> NavigateAndWaitAsync(string url, int timeout)
        {
            // IsLoaded is false only while the wait runs and is true afterwards, whether or not a
            // body came back.
            IsLoaded = false;
            if (Cfg.IsDebug) Console.WriteLine("GET " + url);
            var navigation = WebView.NavigateAsync(url);
            // WhenAny returns whichever task ends first. If the delay wins, for example a 40 s
            // load against a 30000 ms timeout, the result is null and the navigation's own result
            // is dropped.
            var body = await Task.WhenAny(navigation, Task.Delay(timeout)) == navigation ? navigation.Result : null;
            CurrentUrl = body == null ? "" : url;
            IsLoaded = true;
            return body;
        }

        /// <summary>The one of the URLs that the browser has loaded, or "".</summary>
        public Task<string> IsIt(string[] urls) => Task.FromResult(urls.FirstOrDefault(u => u == CurrentUrl) ?? "");

        /// <summary>
        /// The options argument is not read. Each call replaces Driver with a new context and
        /// raises DriverInitiated again.
        /// </summary>
        public Task InitDriver(string options)
        {
            Driver = new WebView2DevToolsContext();
            DriverInitiated?.Invoke();
            return Task.CompletedTask;
        }

        public void DisposeBrowser()
        {
            // Loading is stopped before the control is disposed.
            WebView.Stop();
            WebView.Dispose();
        }
    }
}
