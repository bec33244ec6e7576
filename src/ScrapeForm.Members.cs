/*
 * Shared members of the scrape form: setup, translation, syncing between session and controls, and
 * the scraping steps. These steps read a listing page into targets, add random waits, format and
 * filter phone numbers, and save leads to lists. InitMe must run first, since it creates Session,
 * the two grids, the timer wiring and the browser, then fills the controls from saved settings.
 * GetTargets pages through a category using Session.Page and keeps one target per seller.
 * SaveLeads sends leads to the lists service and adds the counts it returns to the session's
 * totals.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public partial class ScrapeForm
    {
        private const string UsersPath = "api/users/";
        private static readonly Random Rnd = new Random();

        /// <summary>The site's categories: text and id.</summary>
        private static readonly string[][] Categories =
        {
            new[] { "Cars", "84" },
            new[] { "Mobile Phones", "1453" },
            new[] { "Properties", "1725" }
        };

        /// <summary>
        /// Order matters here: Session is created and loaded before anything reads it, and its
        /// IsProcessing flag is captured before being cleared.
        /// </summary>
        private void InitMe(Account account, dynamic frmMenu)
        {
            Account = account;
            FrmMenu = frmMenu;
            UrlUtama = App.SiteUrl;
            Session = new AppSession(ToolCode, ToolName, new AppSettings());
            Session.Load();
            // Keeps whether the saved run was unfinished, so that AskToContinue can offer to
            // continue it.
            IsLastSessionNotCompleted = Session.IsProcessing;
            Session.IsProcessing = false;
            // LogGrid and Log are the same object, so AddLog from the base form writes into the
            // Logs tab.
            LogGrid = Log = new AxLog();
            Result = new AxScrape(ToolCode, Log);
            Result.OpenUrl += OnResultOpenUrl;
            TabLogs.Controls.Add(Log);
            TabResult.Controls.Add(Result);
            // With SynchronizingObject set to the form, the timers raise Elapsed on the form's
            // thread, so their handlers can touch controls.
            timerSaveToDb.SynchronizingObject = timerSaveSetting.SynchronizingObject = this;
            timerSaveToDb.Elapsed += OnTimerSaveToDb;
            timerSaveSetting.Elapsed += (s, e) => SaveSession();
            FormClosing += (s, e) => SaveSettings();
            // Index 0 is the placeholder entry, and the categories follow from index 1.
            Category.Items.Add(BaseConfig<TranslationStrings>.Current.SelectCategory);
            Category.Items.AddRange(Categories.Select(c => c[0]).ToArray());
            SetupBrowser();
            LoadOtherSetting();
            LimitResults.Text = Session.TargetLimit.ToString();
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        public void TranslateForm()
        {
            var t = BaseConfig<TranslationStrings>.Current;
            Text = t.ToolTitle;
            TabProcess.Text = t.Process;
            TabResult.Text = t.Result;
            TabLogs.Text = t.Logs;
            LblCategory.Text = t.Category;
            LblLimitResults.Text = t.LimitResults;
            LblSaveToList.Text = t.SaveToList;
            BtnAddList.Text = t.AddList;
            BtnRefreshList.Text = t.RefreshList;
            LblOptions.Text = t.Options;
            IsDebug.Text = t.Debug;
            IsLoadImages.Text = t.LoadImages;
            BtnOtherOptions.Text = t.OtherOptions;
            // Follows Session.IsProcessing, so a translation during a run keeps showing Stop.
            BtnProses.Text = Session.IsProcessing ? t.Stop : t.Start;
            BtnContinue.Text = t.Continue;
            BtnActions.Text = t.Actions;
            LblData.Text = t.Data;
            BtnExportToExcel.Text = t.ExportToExcel;
            MnClearCache.Text = t.ClearCache;
            MnTest.Text = t.Test;
        }

        /// <summary>
        /// Contains checks both elements of a category, so "Mobile Phones" and "1453" both give
        /// "1453"; an unknown value gives "".
        /// </summary>
        private string GetCategoryId(string category) => Categories.FirstOrDefault(c => c.Contains(category))?[1] ?? "";

        private string GetCategoryText(string category) => Categories.FirstOrDefault(c => c.Contains(category))?[0] ?? "";

        private Task LoadOtherSetting()
        {
            // FindStringExact returns -1 when there is no match, and Math.Max turns that into 0,
            // the placeholder.
            Category.SelectedIndex = Math.Max(0, Category.FindStringExact(Session.Category));
            IsDebug.Checked = Session.IsDebug;
            IsLoadImages.Checked = Session.IsLoadImage;
            return Task.CompletedTask;
        }

        private void SaveSettings()
        {
            Session.Category = Category.Text;
            Session.Save();
        }

        private void ApplyFilterUrls()
        {
            // Splits FilterUrls on '|' and drops empty entries, so "a|b||c" gives a, b and c; a
            // null value gives an empty array.
            Browser.WebView.BlockedUrls = (Session.Cfg.FilterUrls ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void StopWaitingIndicator()
        {
            Waiting.Visible = false;
            TimerWaiting.Stop();
        }

        private void SetInputsEnabled(bool enabled)
        {
            Category.Enabled = LimitResults.Enabled = SaveToList.Enabled = BtnAddList.Enabled = BtnRefreshList.Enabled = BtnOtherOptions.Enabled = BtnActions.Enabled = enabled;
            // Enabled inputs mean the form is idle, so the button reads Start; disabled inputs
            // mean a run is on, so it reads Stop.
            BtnProses.Text = enabled ? BaseConfig<TranslationStrings>.Current.Start : BaseConfig<TranslationStrings>.Current.Stop;
        }

        private void ShowIdleState()
        {
            Session.IsProcessing = false;
            timerSaveSetting.Enabled = timerSaveToDb.Enabled = false;
            SetInputsEnabled(true);
            BtnProses.Enabled = true;
            Waiting.Visible = false;
            // The export button shows only when there are results.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
        }

        /// <summary>Carries the unfinished run on from the saved page and targets.</summary>
        private async void RestoreSessionState()
        {
            BtnContinue.Visible = false;
            SetInputsEnabled(false);
            BtnProses.Enabled = false;
            Session.IsProcessing = true;
            timerSaveSetting.Enabled = timerSaveToDb.Enabled = true;
            await Browser.InitDriver("");
        }

        /// <summary>Reads the category's next listing page into targets; false when the page has no ads.</summary>
        private async Task<bool> GetTargets(string CategoryId)
        {
            // Only pages after the first wait a random number of seconds before loading.
            if (Session.Page > 1)
                await Task.Delay(Interval(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax));
            // A timed-out load gives null, which is parsed as "". That finds no ads, so the method
            // returns false and paging ends.
            var Html = await Browser.NavigateAndWaitAsync(UrlUtama + Module1.SERT("琦", 41186313) + CategoryId + "?page=" + Session.Page, 30000);
            await Task.Delay(Interval(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax));
            // Only anchors that carry a data-seller attribute count as ads.
            var Ads = Parser.ParseDocument(Html ?? "").QuerySelectorAll("a[data-seller]");
            foreach (var Ad in Ads)
            {
                var UserId = Ad.GetAttribute("data-seller");
                // Targets holds the whole run's targets, so a seller already found on an earlier
                // page is skipped.
                if (Session.Targets.Any(t => t.UserId == UserId) == false)
                    Session.Targets.Add(new LeadTarget { Url = new Uri(new Uri(UrlUtama), Ad.GetAttribute("href")).ToString(), UserId = UserId });
            }
            AddLog(string.Format(BaseConfig<TranslationStrings>.Current.PageRead, Session.Page, Ads.Length), "", true);
            // Page moves on even when this page had no ads.
            Session.Page++;
            return Ads.Length > 0;
        }

        /// <summary>
        /// Rnd.Next excludes its upper bound, so the + 1 makes max inclusive: min 3 and max 5 gives
        /// 3000, 4000 or 5000 ms. When max is below min, for example 5 and 2, the result is always
        /// 5000.
        /// </summary>
        private static int Interval(int min, int max) => Rnd.Next(min, Math.Max(min, max) + 1) * 1000;

        private string PhonePrefix => (Session.Cfg.PhoneFormat ?? "").GetBetween("(", ")");

        /// <summary>The phone's digits behind the prefix of the chosen phone format; as they are when the format has none.</summary>
        private string FormatPhone(string phone)
        {
            // Keeps only the digits, so "098-450 11223" becomes "09845011223". With a prefix of
            // "91", this then becomes "919845011223".
            var Digits = new string((phone ?? "").Where(char.IsDigit).ToArray());
            // No digits gives ""; no prefix leaves the digits unchanged.
            return Digits == "" || PhonePrefix == "" ? Digits : PhonePrefix + Digits.TrimStart('0');
        }

        /// <summary>True when no initials are set, or the phone starts with the prefix and one of them.</summary>
        private bool IsPhoneInitialAllowed(string phone)
        {
            // Initials are separated by ';', and each one is trimmed before the comparison.
            var Initials = (Session.Cfg.FilterPhoneInitial ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Compares against prefix plus initial, so the phone must already be formatted. With
            // prefix "91" and initials "98;97", "919845011223" passes; an empty list lets every
            // phone through.
            return Initials.Length == 0 || Initials.Any(i => phone.StartsWith(PhonePrefix + i.Trim()));
        }

        /// <summary>
        /// Saves to every list checked at any depth of the tree, read at the time of the call.
        /// </summary>
        private void ProcessListLead(System.Collections.Generic.List<Lead> Leads, string ListId)
        {
            SaveLeads(TreeviewHelper.Descendants(SaveToList.Nodes).Where(n => n.Checked).Select(n => n.Name).ToList(), Leads);
        }

        private void SaveLeads(System.Collections.Generic.List<string> ListIds, System.Collections.Generic.List<Lead> Leads)
        {
            // App.Lists creates a new LeadListService on ListsFile each time it is read.
            var Counts = App.Lists.Save(ListIds, Leads);
            // Leads are marked saved only after Save returns; if Save throws, none are marked.
            Leads.ForEach(l => l.IsSaved = true);
            Session.JmlInsert += Counts[0];
            Session.JmlUpdate += Counts[1];
            Session.JmlIgnored += Counts[2];
            AddLog(string.Format(BaseConfig<TranslationStrings>.Current.SavedToLists, Counts[0], Counts[1], Counts[2]), "", true);
        }
    }
}
