/*
 * These tests cover what outlives a single run: resuming a saved unfinished session after the form
 * is reopened, exporting results to an xlsx file, and clearing the browser cache. Each test builds
 * its own Env and works on files under that Env's folders.
 */
using System.IO;
using System.Linq;
using MiniExcelLibs;
using Obsalin;
using Sunny.UI;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    public class SessionTests
    {
        [Fact]
        public void AnUnfinishedRunIsOfferedAtStartAndGoesOnFromItsSavedPage()
        {
            using var env = new Env();
            env.Run(1, 2);
            Ui.Do(() =>
            {
                // The session is marked as still processing with a larger limit of 4, then saved,
                // so that reopening the form offers to resume it.
                env.Session.IsProcessing = true;
                env.Session.TargetLimit = 4;
                env.Session.Save();
                env.Form.Dispose();
            });
            var form = env.Open();
            var ask = Ui.Dialog<UIMessageForm>();
            Ui.Do(() => ask.DialogResult = System.Windows.Forms.DialogResult.OK);
            Ui.WaitFor(() => form.BtnContinue.Visible && form.BtnProses.Enabled);
            // Confirming the dialog restores the two saved leads before anything else runs.
            Assert.Equal(2, Ui.Run(() => env.Result.Datas.Count));
            Ui.Do(() => form.BtnContinue.PerformClick());
            // Two completed messages are expected, one from the first run and one from the
            // continued run.
            Ui.WaitFor(() => env.Log.Datas.Count(l => l.Message == T.Completed) == 2);
            Ui.Do(() =>
            {
                Assert.Equal(new[] { "Asha Menon", "Ravi Kumar", "Meera Nair", "John Dsouza" }, env.Result.Datas.Select(l => l.Name));
                // Page 1 is read only by the first run. The continuation starts at page 2, which
                // adds the last two leads and brings the total to 4.
                Assert.Single(env.Log.Datas, l => l.Message == string.Format(T.PageRead, 1, 2));
                Assert.True(env.Logged(string.Format(T.PageRead, 2, 2)));
            });
        }

        [Fact]
        public void ExportWritesEveryResultUnderAHeaderRow()
        {
            using var env = new Env();
            var form = env.Run(1, 3);
            Ui.WaitFor(() => form.BtnExportToExcel.Visible);
            Ui.Do(() => form.BtnExportToExcel.PerformClick());
            // Single() requires the export to create exactly one xlsx file in the exports folder.
            var file = Directory.GetFiles(Path.Combine(env.Dir, "exports"), "*.xlsx").Single();
            Assert.True(Ui.Run(() => env.Logged(string.Format(T.ExportedTo, file))));
            var rows = MiniExcel.Query(file, useHeaderRow: true).Cast<System.Collections.Generic.IDictionary<string, object>>().ToList();
            var leads = Ui.Run(() => env.Result.Datas.ToList());
            // Each row is compared field by field, in order, with the lead at the same position.
            Assert.Equal(leads.Select(l => $"{l.Id}|{l.Name}|{l.Phone}|{l.Address}|{l.Url}"),
                rows.Select(r => $"{r["Id"]}|{r["Name"]}|{r["Phone"]}|{r["Address"]}|{r["Url"]}"));
        }

        [Fact]
        public void ClearCacheEmptiesTheBrowserFolderAndTestLogsThatTheSiteLoaded()
        {
            using var env = new Env();
            var form = env.Open();
            var browser = env.Browser;
            var history = Path.Combine(browser.Cfg.SessionFolder, "History");
            Ui.Do(() => form.Category.SelectedIndex = 1);
            Ui.WaitFor(() => browser.WebView.Text.Contains("Hatchback"));
            Ui.Do(() => form.MnClearCache.PerformClick());
            Ui.WaitFor(() => env.Browser != browser && env.Browser.IsLoaded);
            // After the cache is cleared and the browser is recreated, the History file holds a
            // single line.
            Assert.Single(File.ReadAllLines(history));
            Ui.Do(() => form.MnTest.PerformClick());
            Ui.WaitFor(() => env.Logged(T.TestPassed));
        }
    }
}
