using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using System.Diagnostics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>One UI thread for all tests: forms are made and touched on it only.</summary>
    public static class Ui
    {
        private static Control Host;

        public static TranslationStrings T => BaseConfig<TranslationStrings>.Current;

        static Ui()
        {
            var ready = new ManualResetEventSlim();
            Control host = null;
            var thread = new Thread(() =>
            {
                host = new Control();
                host.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            Host = host;
        }

        public static T Run<T>(Func<T> func) => (T)Host.Invoke(func);

        public static void Do(Action action) => Host.Invoke(action);

        /// <summary>Starts the action without waiting for it, for one that opens a modal dialog.</summary>
        public static void Post(Action action) => Host.BeginInvoke(action);

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!Run(condition))
            {
                if (DateTime.Now > end) throw new TimeoutException("condition not met");
                Thread.Sleep(100);
            }
        }

        /// <summary>Waits for an open form of type T.</summary>
        public static T Dialog<T>() where T : Form
        {
            WaitFor(() => Application.OpenForms.OfType<T>().Any(f => f.Visible));
            return Run(() => Application.OpenForms.OfType<T>().First(f => f.Visible));
        }

        public static T Get<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>A site stand-in, a data folder and a lists file of the test's own, and the program's form over them.</summary>
    public class Env : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "obsalin-" + Guid.NewGuid().ToString("N"));
        private readonly Process Site;
        public ScrapeForm Form;

        public Env()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Site = Process.Start(new ProcessStartInfo("mono", $"SiteServer.exe {port} site.json") { UseShellExecute = false, RedirectStandardOutput = true });
            Site.StandardOutput.ReadLine();
            Directory.CreateDirectory(Dir);
            App.SiteUrl = $"http://127.0.0.1:{port}/";
            App.PathData = Dir;
            App.ListsFile = Path.Combine(Dir, "lists.json");
            File.Copy("lists.json", App.ListsFile);
        }

        public AppSession Session => Ui.Get<AppSession>(Form, "Session");
        public AxScrape Result => Ui.Get<AxScrape>(Form, "Result");
        public AxLog Log => Ui.Get<AxLog>(Form, "Log");
        public AxBrowser Browser => Ui.Get<AxBrowser>(Form, "Browser");
        public bool Logged(string text) => Log.Datas.Any(l => l.Message == text);

        /// <summary>Opens the tool as Program.Main does and waits for its browser.</summary>
        public ScrapeForm Open()
        {
            Form = Ui.Run(() =>
            {
                var form = new ScrapeForm(new Account { Code = "test", Id = 1 }, new SuiteMenu());
                form.Show();
                return form;
            });
            Ui.WaitFor(() => Browser.IsLoaded);
            return Form;
        }

        /// <summary>Quick settings: no waits, every phone kept, local phone format.</summary>
        public void Quick()
        {
            var cfg = Session.Cfg;
            cfg.IntervalListMin = cfg.IntervalListMax = cfg.IntervalNextPageMin = cfg.IntervalNextPageMax = cfg.IntervalDetailMin = cfg.IntervalDetailMax = 0;
            cfg.FilterPhoneInitial = "";
            cfg.PhoneFormat = "Local (0) Ex: 09845011223";
        }

        /// <summary>Opens the tool, runs the category up to the limit with quick settings and waits for the run's end.</summary>
        public ScrapeForm Run(int category, int limit, Action<AppSettings> settings = null)
        {
            Open();
            Ui.Do(() =>
            {
                Quick();
                settings?.Invoke(Session.Cfg);
                StartRun(category, limit);
            });
            Ui.WaitFor(() => Logged(Ui.T.Completed));
            return Form;
        }

        /// <summary>Picks the category, ticks the first list, sets the limit and presses Start.</summary>
        public void StartRun(int category, object limit)
        {
            Form.Category.SelectedIndex = category;
            Form.SaveToList.Nodes[0].Checked = true;
            Form.LimitResults.Text = limit.ToString();
            Form.BtnProses.PerformClick();
        }

        public void Dispose()
        {
            if (Form != null) Ui.Do(() => Form.Dispose());
            Site.Kill();
        }
    }
}
