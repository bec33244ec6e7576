/*
 * These tests open the main form through the Env helper, drive it only through the Ui helpers and
 * check the browser text, the session, the result list and the log. A run is started either by
 * env.Run, which takes a category index and a limit, or by env.StartRun on an open form.
 * Assertions that read controls or session fields run inside Ui.Do or Ui.Run. Where a run finishes
 * asynchronously, the test first waits on Ui.WaitFor for a log message or an enabled button.
 */
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    public class RunTests
    {
        [Fact]
        public void PickingACategoryShowsItsListingAndKeepsTheChoice()
        {
            using var env = new Env();
            var form = env.Open();
            // Selecting index 2 should load that category's listing into the browser, and the
            // session should keep its name.
            Ui.Do(() => form.Category.SelectedIndex = 2);
            Ui.WaitFor(() => env.Browser.WebView.Text.Contains("Tablet with keyboard"));
            Assert.Equal("Mobile Phones", Ui.Run(() => env.Session.Category));
        }

        [Fact]
        public void ARunFillsTheResultsUpToTheLimit()
        {
            using var env = new Env();
            // Category 1 with limit 3 should yield exactly three leads in page order. The second
            // lead has an empty phone and address, so the blanks are kept rather than skipped.
            var form = env.Run(1, 3);
            Ui.Do(() =>
            {
                Assert.Equal(new[] { "Asha Menon|09845011223|12 Lake Road, Kochi, Kerala, 682001", "Ravi Kumar||", "Meera Nair|08123456789|4 Hill Street, Block B, Pune, Maharashtra" },
                    env.Result.Datas.Select(l => $"{l.Name}|{l.Phone}|{l.Address}"));
                Assert.EndsWith("/item/101", env.Result.Datas[0].Url);
                // After the run, the progress bar stands at the limit of 3, and the start button
                // and category box are enabled again.
                Assert.Equal(3, form.Progres.Value);
                Assert.True(form.BtnProses.Enabled && form.Category.Enabled);
                Assert.Equal(T.Start, form.BtnProses.Text);
            });
        }

        [Fact]
        public void ThePhoneRulesKeepOnlyMatchingFormattedPhonesUntilThePagesRunOut()
        {
            using var env = new Env();
            // The limit of 50 is never reached. Only two leads pass the phone filters, and the run
            // stops when the pages end.
            env.Run(1, 50, cfg =>
            {
                cfg.IsSaveOnlyHasPhone = true;
                // The filter holds the prefixes 9 and 8 separated by a semicolon. The
                // international format then prefixes the kept numbers with +91, as the expected
                // values show.
                cfg.FilterPhoneInitial = "9;8";
                cfg.PhoneFormat = "International (+91) Ex: +919845011223";
            });
            Ui.Do(() =>
            {
                Assert.Equal(new[] { "Asha Menon +919845011223", "Meera Nair +918123456789" }, env.Result.Datas.Select(l => l.Name + " " + l.Phone));
                // The page-read message formatted with 4 and 0 marks the end of the pages.
                Assert.True(env.Logged(string.Format(T.PageRead, 4, 0)));
            });
        }

        [Fact]
        public void StartChecksForAListAndACategory()
        {
            using var env = new Env();
            var form = env.Open();
            // The click is posted, not run with Ui.Do, because it raises a message box.
            Ui.Post(() => form.BtnProses.PerformClick());
            var dialog = Ui.Dialog<UIMessageForm>();
            Assert.Contains(T.SelectListBeforeStart, Ui.Run(() => dialog.Controls.OfType<Label>().First().Text));
            Ui.Do(() => dialog.DialogResult = DialogResult.OK);
            Ui.WaitFor(() => !dialog.Visible && form.BtnProses.Text == T.Start);

            // Category index 0 with a limit of 3 is refused with the load-categories message, and
            // no result is stored.
            Ui.Do(() => env.StartRun(0, 3));
            Ui.WaitFor(() => env.Logged(T.LoadCategoriesFirst));
            Ui.WaitFor(() => form.BtnProses.Enabled && form.BtnProses.Text == T.Start);
            Assert.Empty(Ui.Run(() => env.Result.Datas));
        }

        [Fact]
        public void TheWordForNoLimitMeansAThousandAndOtherTextNoLeads()
        {
            using var env = new Env();
            var form = env.Open();
            // Each case pairs a category, the limit text typed by the user and the TargetLimit the
            // session should derive from it. For example, "abc" becomes 0.
            foreach (var (category, limit, expected) in new[] { (1, "\uBB34\uD55C", 1000), (2, "abc", 0) })
            {
                Ui.Do(() =>
                {
                    // env.Quick() is called before every run in the loop.
                    env.Quick();
                    env.StartRun(category, limit);
                });
                Ui.WaitFor(() => env.Logged(T.Completed) && form.BtnProses.Enabled);
                Assert.Equal(expected, Ui.Run(() => env.Session.TargetLimit));
            }
            Assert.Empty(Ui.Run(() => env.Result.Datas));
        }

        [Fact]
        public void StopEndsARunEarly()
        {
            using var env = new Env();
            var form = env.Open();
            Ui.Do(() =>
            {
                env.Quick();
                // Setting both detail intervals to 1 slows the run enough for the stop click to
                // land mid-run.
                env.Session.Cfg.IntervalDetailMin = env.Session.Cfg.IntervalDetailMax = 1;
                env.StartRun(1, 50);
            });
            Ui.WaitFor(() => env.Result.Datas.Count == 1);
            // While a run is active, the start button acts as the stop control.
            Ui.Do(() => form.BtnProses.PerformClick());
            Ui.WaitFor(() => env.Logged(T.Completed));
            Ui.Do(() =>
            {
                Assert.True(env.Logged(T.StopByUser));
                // One more lead may be stored between the click and the stop taking effect, hence
                // the range 1 to 2.
                Assert.InRange(env.Result.Datas.Count, 1, 2);
                Assert.Equal(T.Start, form.BtnProses.Text);
                Assert.False(env.Session.IsProcessing);
            });
        }
    }
}
