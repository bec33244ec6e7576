/*
 * The form runs a browser-based scrape of user profiles for a chosen category and collects them as
 * leads. A click on the process button starts or stops a run. Starting builds a fresh AppSession,
 * saves it and calls Start; the browser's DriverInitiated event then runs Scrape if the session is
 * still marked as processing. Scrape visits each pending target's user page, and the
 * ResponseFiltered handler parses the JSON response for that page and appends a Lead to
 * Result.Datas, so leads arrive through the event rather than from the navigation call. A
 * three-second timer pushes unsaved leads through SaveLeads while the loop runs. The handlers
 * share Session, Result, Log and Browser, so these must be set before any handler fires.
 */
using AngleSharp.Html.Parser;
using Newtonsoft.Json;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Button = System.Windows.Forms.Button;
using CheckBox = Sunny.UI.UICheckBox;
using ComboBox = Sunny.UI.UIComboBox;
using Keys = System.Windows.Forms.Keys;
using Label = Sunny.UI.UILabel;
using TabPage = System.Windows.Forms.TabPage;
using TextBox = Sunny.UI.UITextBox;
using Timer = System.Windows.Forms.Timer;
using UserControl = System.Windows.Forms.UserControl;

namespace Obsalin
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public partial class ScrapeForm : FrmWithCallBack
    {
        /// <summary>
        /// SetupBrowser builds the per-account browser session folder from this account's Code and
        /// Id.
        /// </summary>
        public Account Account;
        public dynamic FrmMenu;
        public int ToolId = 1495;
        /// <summary>
        /// Passed with ToolName to every AppSession that StartScrape creates.
        /// </summary>
        public string ToolCode = Module1.SERT("넺넳넳녎녧", 1649586435);
        public string ToolName = Module1.SERT("", 100422163);
        public string UrlUtama = Module1.SERT("", 351776711);
        private static string Url;
        /// <summary>
        /// Added to Session.Results.Count in SetDataList to form the count given to
        /// Result.LoadFromSession; ResetCount sets it back to zero.
        /// </summary>
        public int CountNewMessage = 0;
        private AxLog Log;
        private AxScrape Result;
        private AxBrowser Browser;
        private AppSession Session;
        private WebView2DevToolsContext Driver;
        /// <summary>
        /// When true, OnBrowserReady calls AskToContinue once the browser is ready.
        /// </summary>
        private bool IsLastSessionNotCompleted = false;
        private DateTime LastUpdateSession = DateTime.Now;
        private List<string> LstStr = new List<string>();
        private readonly HtmlParser Parser = new HtmlParser();
        /// <summary>
        /// Fires every 30 seconds and starts disabled; Scrape enables it after each visited target.
        /// </summary>
        private readonly System.Timers.Timer timerSaveSetting = new System.Timers.Timer() { Interval = 30000, Enabled = false };
        /// <summary>
        /// Fires every 3 seconds; Scrape starts it before the target loop and stops it before the
        /// final save.
        /// </summary>
        private readonly System.Timers.Timer timerSaveToDb = new System.Timers.Timer() { Interval = 3000, Enabled = false };
        private System.ComponentModel.IContainer components = null;
        internal global::Sunny.UI.UISplitContainer MainContainer;
        internal global::Sunny.UI.UITabControl Tab1;
        internal TabPage TabProcess;
        internal TabPage TabResult;
        internal TabPage TabLogs;
        internal global::Sunny.UI.UIButton BtnProses;
        internal global::Sunny.UI.UICheckBox IsLoadImages;
        internal global::Sunny.UI.UIButton BtnExportToExcel;
        internal global::Sunny.UI.UILabel LblOptions;
        internal global::Sunny.UI.UILabel LblLimitResults;
        internal global::Sunny.UI.UITextBox LimitResults;
        internal global::Sunny.UI.UILabel LblData;
        internal global::Sunny.UI.UICheckBox IsDebug;
        internal global::Sunny.UI.UIButton BtnActions;
        internal global::Sunny.UI.UIProcessBar Progres;
        internal global::Sunny.UI.UIButton BtnOtherOptions;
        internal global::Sunny.UI.UIProgressIndicator Waiting;
        internal Timer TimerWaiting;
        internal global::Sunny.UI.UIComboBox Category;
        internal global::Sunny.UI.UILabel LblCategory;
        internal global::Sunny.UI.UIButton BtnContinue;
        internal global::Sunny.UI.UILabel LblSaveToList;
        internal global::Sunny.UI.UIComboTreeView SaveToList;
        internal global::Sunny.UI.UISymbolButton BtnAddList;
        internal global::Sunny.UI.UISymbolButton BtnRefreshList;
        internal global::Sunny.UI.UIContextMenuStrip MnActions;
#pragma warning disable CS0108, CS0114 // Member hides inherited member; missing new keyword
        internal global::System.Windows.Forms.ToolStripMenuItem MnClearCache;
#pragma warning restore CS0108, CS0114 // Member hides inherited member; missing new keyword
#pragma warning disable CS0108, CS0114 // Member hides inherited member; missing new keyword
        internal global::System.Windows.Forms.ToolStripMenuItem MnTest;
#pragma warning restore CS0108, CS0114 // Member hides inherited member; missing new keyword
        /// <summary>
        /// InitializeComponent runs first so the controls exist when InitMe uses them.
        /// </summary>
        public ScrapeForm(Account account, dynamic frmMenu)
        {
            InitializeComponent();
            InitMe(account, frmMenu);
        }
        /// <summary>
        /// The same button toggles: it starts a run when the session is idle, otherwise it stops
        /// the run and logs the user stop.
        /// </summary>
        private void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing == false)
            {
                StartScrape();
            }
            else
            {
                StopScrape();
                AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.StopByUser, Module1.SERT("봪봍봅봌", 739622243), true);
            }
        }
        private void BtnContinue_Click(object sender, EventArgs e)
        {
            // Invoke runs RestoreSessionState on the UI thread.
            base.Invoke(new Action(RestoreSessionState));
        }
        private async void BtnAddList_Click(object sender, EventArgs e)
        {
            Log.Global("Add to List");
            // Acts only when LastProcess holds the value SaveSession writes while the session is
            // not processing, and a target type has been set.
            if (Session.LastProcess == "\uC9C4")
            {
                if (StringHelper.IsNullOrWhiteSpace(Session.TargetType) == false)
                {
                    switch (Session.TargetType)
                    {
                        // "lst1" is the type StartScrape assigns, so results of a normal run go
                        // through ProcessListLead before the count is read.
                        case "lst1":
                            {
                                ProcessListLead(Session.Results, "");
                                break;
                            }
                    }
                    int Count = Session.Results.Count;
                    AddLog(string.Format(Sunny.UI.BaseConfig<TranslationStrings>.Current.Sum10, Count), "", true);
                    // The list dropdown is rebuilt only when there is at least one result.
                    if (Count > 0)
                    {
                        await SetDataList();
                    }
                }
            }
        }
        private async void BtnRefreshList_Click(object sender, EventArgs e)
        {
        }
        private void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            Result.ExportData(Module1.SERT("", 1541241384));
        }
        private void BtnActions_Click(object sender, EventArgs e)
        {
            // Opens the menu directly under the button: x offset 0, y offset equal to the button
            // height.
            BtnActions.ShowContextMenuStrip(MnActions, 0, BtnActions.Height);
        }
        private async void BtnOtherOptions_Click(object sender, EventArgs e)
        {
        }
        private void MnClearCache_Click(object sender, EventArgs e)
        {
            // Disposes the driver and browser before deleting the session folder recursively, then
            // builds a new browser and starts InitBrowser without awaiting the returned task.
            Driver?.DisposeAsync();
            Browser?.DisposeBrowser();
            if (System.IO.Directory.Exists(Browser.Cfg.SessionFolder))
                System.IO.Directory.Delete(Browser.Cfg.SessionFolder, true);
            SetupBrowser();
            _ = Browser.InitBrowser();
        }
        private async void MnTest_Click(object sender, EventArgs e)
        {
            await Browser.GotoUrl(UrlUtama);
            var Res = await Browser.IsIt(new[] { UrlUtama });
            // The test passes only if IsIt reports the main URL after navigating to it.
            AddLog(Res == UrlUtama ? Sunny.UI.BaseConfig<TranslationStrings>.Current.TestPassed : Sunny.UI.BaseConfig<TranslationStrings>.Current.TestFailed, "", true);
        }
        private async void Category_SelectedIndexChanged(object sender, EventArgs e)
        {
            Log.Debug(Category.SelectedIndex + "\uB7EC" + Category.SelectedValue);
            // Index 0 is ignored, and only a non-numeric selected value is saved.
            if (Category.SelectedIndex > 0)
            {
                if (StringHelper.IsNumber(Category.SelectedValue) == false)
                {
                    SaveSession();
                    // Overwrites the LastProcess value that SaveSession just wrote with the value
                    // Scrape checks, so the next Scrape keeps the stored session instead of
                    // deleting it and saving a new one.
                    Session.LastProcess = "\uC0C9";
                    Session.Category = Category.Text;
                    SaveSettings();
                }
            }
        }
        private void LimitResults_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marks the key handled and acts like a click on the process button.
                e.Handled = true;
                BtnProses_Click(this, e);
            }
        }
        private void LimitResults_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(LimitResults.Text) == false)
            {
                // Only numeric text updates TargetLimit; other text leaves the previous limit in
                // place.
                if (StringHelper.IsNumber(LimitResults.Text))
                    Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
            }
        }
        private void IsDebug_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the flag to the session, the log and, once it exists, the browser config.
            Session.IsDebug = IsDebug.Checked;
            Log.IsDebug = IsDebug.Checked;
            if (Browser != null)
                Browser.Cfg.IsDebug = IsDebug.Checked;
        }
        private void IsLoadImages_CheckedChanged(object sender, EventArgs e)
        {
            Session.IsLoadImage = IsLoadImages.Checked;
            if (Browser != null)
                Browser.Cfg.IsAllowImages = IsLoadImages.Checked;
        }
        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            base.Invoke(new Action(StopWaitingIndicator));
        }
        private void OnBrowserInitiated()
        {
            try
            {
                // ApplyFilterUrls is marshalled to the UI thread, and any failure is written to
                // the log instead of propagating.
                base.Invoke(new Action(ApplyFilterUrls));
            }
            catch (Exception ex)
            {
                AddLog(ex.Message, "\u274C", true);
            }
        }
        private async void OnBrowserReady()
        {
            Log.Global("\uBC20\uB97C\uC6B8" + " " + Session.Category);
            if (IsLastSessionNotCompleted)
                AskToContinue();
        }
        private async void OnDriverInitiated()
        {
            // Keeps the browser's driver, runs Scrape only if StartScrape already marked the
            // session as processing, and returns the UI to idle in either case.
            Driver = Browser.Driver;
            if (Session.IsProcessing)
            {
                BtnProses.Enabled = true;
                Progres.Visible = true;
                await Scrape();
            }
            ShowIdleState();
        }
        private void OnResponseFiltered(object sender, ObsalinEventArgs e)
        {
            // Ignores responses when no run is active or when the URL does not contain UsersPath.
            if (Session.IsProcessing == false || e.Url.Contains(UsersPath) == false)
                return;
            var User = JsonConvert.DeserializeObject<OlxUser>(e.Body).data;
            var Address = User.showroom_address;
            var Lead = new Lead
            {
                Id = User.id,
                Name = User.name,
                Phone = FormatPhone(User.phone),
                Address = Address == null ? "" : string.Join(", ", new[] { Address.addressLine1, Address.addressLine2, Address.locality, Address.city, Address.state, Address.Pincode }.Where(a => StringHelper.IsNullOrWhiteSpace(a) == false)),
                Url = Session.Targets.FirstOrDefault(t => t.UserId == User.id.ToString())?.Url
            };
            // Because && binds tighter than ||, the phone-prefix check applies even when
            // IsSaveOnlyHasPhone is off; has_phone only matters when that option is on.
            if (Session.Cfg.IsSaveOnlyHasPhone && User.has_phone == false || IsPhoneInitialAllowed(Lead.Phone) == false)
            {
                Log.Debug(string.Format(Sunny.UI.BaseConfig<TranslationStrings>.Current.LeadSkipped, Lead.Name));
                return;
            }
            Result.Datas.Add(Lead);
            // Sets Result.AdaPerubahan to true after every added lead.
            Result.AdaPerubahan = true;
            AddLog(string.Format(Sunny.UI.BaseConfig<TranslationStrings>.Current.LeadFound, Lead.Name, Lead.Phone), "", true);
        }
        private void OnResultOpenUrl(object sender, string e)
        {
            // new Uri throws if the given string is not an absolute URI.
            Browser.WebView.Source = new Uri(e);
        }
        private void OnTimerSaveToDb(object source, EventArgs e)
        {
            try
            {
                // The timer is stopped while SaveToMyObsaLin runs and restarted in finally, so
                // errors are swallowed and ticking continues.
                timerSaveToDb.Stop();
                SaveToMyObsaLin();
            }
            catch
            {
            }
            finally
            {
                timerSaveToDb.Start();
            }
        }
        private void SetupBrowser()
        {
            // StepInt32 records how far setup got (1 config, 2 events, 3 hosting) and goes into
            // the logged error message.
            var StepInt32 = 0;
            try
            {
                StepInt32 = 1;
                var SessionFolder = App.PathSessions + this.Account.Code + Module1.SERT("艝", 702972528) + this.Account.Id + Module1.SERT("䑩", 1329284149);
                var Category = GetCategoryId(Session.Category);
                var OpeningUrl = UrlUtama + Module1.SERT("琦", 41186313) + Category;
                ObsalinBrowserConfig Cfg = new ObsalinBrowserConfig()
                {
                    SessionFolder = SessionFolder,
                    OpeningUrl = OpeningUrl,
                    AutoInitBrowser = false,
                    AutoInitDriver = false,
                    AutoOpenDevTools = false,
                    IsAllowImages = IsLoadImages.Checked,
                    DeleteFolderBeforeStart = false,
                    IsDebug = IsDebug.Checked,
                    IsDefaultImageDetection = true
                };
                Browser = new AxBrowser(Cfg);
                StepInt32 = 2;
                // Handlers are attached before the WebView is hosted, so no browser event fires
                // unhandled.
                Browser.BrowserInitiated += OnBrowserInitiated;
                Browser.BrowserReady += OnBrowserReady;
                Browser.DriverInitiated += OnDriverInitiated;
                Browser.ResponseFiltered += OnResponseFiltered;
                StepInt32 = 3;
                // The browser view is hosted in the first panel of MainContainer.
                MainContainer.Panel1.Controls.Add(Browser.WebView);
            }
            catch (Exception ex)
            {
                var Message = string.Format(Module1.SERT("", 271754704), StepInt32, ex.Message);
                var LogSource = Module1.SERT("讵讂讂讟讂", 880774128);
                AddLog(Message, LogSource, true);
            }
        }
        private async void StartScrape()
        {
            Log.Global("");
            // A new run starts only when LastProcess does not hold the value written while the
            // session is not processing; otherwise the progress-completed message is logged.
            if (Session.LastProcess != "\uC9C4")
            {
                AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.StartByUser, "", true);
                await LoadOtherSetting();
                // The new session keeps the previous Session.Cfg. Results and Logs are set from
                // the current result and log lists.
                Session = new AppSession(ToolCode, ToolName, Session.Cfg)
                {
                    IsProcessing = true,
                    IsDebug = IsDebug.Checked,
                    Category = Category.Text,
                    Results = Result.Datas,
                    Logs = Log.Datas,
                    TargetLimit = int.TryParse(LimitResults.Text, out var Limit) ? Limit : 0,
                    TargetType = "lst1"
                };
                // With IsProcessing true, SaveSession stores the in-progress value in LastProcess
                // before Start runs.
                SaveSession();
                Start();
            }
            else
            {
                AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.ProgressCompleted, "", true);
                AddLog("", "", true);
            }
        }
        private void StopScrape()
        {
            base.Invoke(new Action(ShowIdleState));
        }
        /// <summary>
        /// async void, so callers cannot await it, and a save may still be running when the caller
        /// continues; data is copied into the session only when SaveData is true.
        /// </summary>
        public async void SaveSession(bool SaveData = false)
        {
            Session.Category = Category.Text;
            Session.LastProcess = Session.IsProcessing == true ? "\uC5D0\uC584" : "\uC9C4";
            if (SaveData)
                Session.SetData(Result.Datas, Log.Datas);
            await Session.Save();
        }
        public async void SaveToMyObsaLin()
        {
            Log.Global("");
            // Only leads not yet marked IsSaved are sent, and SaveLeads is skipped when there are
            // none.
            var Leads = Result.Datas.Where(l => l.IsSaved == false).ToList();
            if (Leads.Count > 0)
                SaveLeads(Session.ListIds, Leads);
        }
        public async Task SetDataList(bool CallFromRefresh = false)
        {
            var StepInt32 = 0;
            // For example, 8 session results and CountNewMessage 2 give CountNew 10.
            int CountNew = Session.Results.Count + CountNewMessage;
            var SingleSelect = false;
            try
            {
                StepInt32 = 1;
                var Lists = App.Lists.GetLists();
                StepInt32 = 2;
                SaveToList.Nodes.Clear();
                foreach (var List in Lists)
                    SaveToList.Nodes.Add(new TreeNode(List.Name) { Name = List.Id, Checked = Session.ListIds.Contains(List.Id) });
                // SingleSelect is always false here, so the first node's text is used.
                if (SingleSelect)
                {
                    Result.LoadFromSession("", CountNew, CallFromRefresh);
                }
                else
                {
                    StepInt32 = 3;
                    // If there are no lists, Nodes[0] throws; the catch logs the error with step
                    // 3.
                    Result.LoadFromSession(SaveToList.Nodes[0].Text, CountNew, CallFromRefresh);
                }
            }
            catch (Exception ex)
            {
                var Message = string.Format("", StepInt32, ex.Message);
                var LogSource = "\uBCA8";
                AddLog(Message, LogSource, true);
            }
        }
        private async Task Scrape()
        {
            // Without a category id the run only logs a message and does not start the save timer.
            if (StringHelper.IsNullOrWhiteSpace(GetCategoryId(Session.Category)))
            {
                AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.LoadCategoriesFirst, "", true);
            }
            else
            {
                timerSaveToDb.Start();
                var CategoryId = GetCategoryId(Session.Category);
                var CategoryText = GetCategoryText(Session.Category);
                // Unless LastProcess holds the value set after a category change or a visited
                // target, the stored session is deleted and saved fresh.
                if (Session.LastProcess != "\uC0C9")
                {
                    await Session.Delete();
                    await Session.Save();
                }
                try
                {
                    AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.PleaseWatForLogin, "", true);
                    Session.IsProcessing = true;
                    await Browser.GotoUrl();
                    AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.PleaseLogin, "", true);
                    // Polls every second with no timeout until the browser reports it has loaded,
                    // which gives the user time to log in.
                    while (Browser.IsLoaded == false)
                        await Task.Delay(1000);
                    var Urls = new[] { UrlUtama, UrlUtama + Module1.SERT("琦", 41186313) + CategoryId, "" };
                    var Res = await Browser.IsIt(Urls);
                    // Navigates to the category page only if IsIt did not already report it.
                    if (Res != UrlUtama + Module1.SERT("琦", 41186313) + CategoryId)
                        await Browser.GotoUrl(UrlUtama + Module1.SERT("琦", 41186313) + CategoryId);
                    Progres.Minimum = 0;
                    Progres.Maximum = Session.TargetLimit;
                    // The bar starts at the current lead count, so a resumed session shows its
                    // earlier progress.
                    Progres.Value = Result.Datas.Count;
                    Waiting.Visible = true;
                    // The header never increments i; i is reset from Result.Datas.Count after each
                    // page, so it advances only when OnResponseFiltered adds a lead. For example,
                    // with limit 50 and 10 leads, a skipped profile leaves i at 10.
                    for (var i = Result.Datas.Count; i < Session.TargetLimit;)
                    {
                        if (Session.IsProcessing == false)
                            break;
                        Log.Global(StringHelper.Concat("", i, "", CountNewMessage));
                        var Target = Session.Targets.FirstOrDefault(t => t.IsDone == false);
                        if (Target == null)
                        {
                            // When no target is pending, GetTargets is asked to load more; a false
                            // result ends the loop, otherwise the loop retries at once.
                            if (await GetTargets(CategoryId) == false)
                                break;
                            continue;
                        }
                        // Waits for the delay that Interval returns from the configured minimum
                        // and maximum, before each profile visit.
                        await Task.Delay(Interval(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax));
                        // The user page is loaded with a 30000 ms limit; its profile response
                        // reaches OnResponseFiltered, which adds the lead.
                        await Browser.NavigateAndWaitAsync(UrlUtama + UsersPath + Target.UserId, 30000);
                        // The target counts as done whether or not a lead was kept.
                        Target.IsDone = true;
                        i = Result.Datas.Count;
                        Progres.Value = i;
                        Session.LastProcess = "\uC0C9";
                        timerSaveSetting.Enabled = true;
                    }
                    Waiting.Visible = false;
                    // Periodic saving stops before the final flush, so the two saves do not run at
                    // the same time.
                    timerSaveToDb.Stop();
                    SaveToMyObsaLin();
                    await SetDataList();
                }
                catch (Exception ex)
                {
                    string MessageErr;
                    string LogSource;
                    MessageErr = "" + ex.Message;
                    LogSource = "";
                    AddLog(MessageErr, LogSource, true);
                }
                finally
                {
                    // Runs after completion, an error or a break: it clears the processing flag,
                    // writes the not-processing value to LastProcess and persists the session and
                    // settings.
                    AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.Completed, "", true);
                    Session.IsProcessing = false;
                    Session.LastProcess = "\uC9C4";
                    SaveSession();
                    SaveSettings();
                }
            }
        }
        public void Stop()
        {
            // Clears the processing flag so a running Scrape loop exits at its next check, then
            // stops the log and results and disposes the driver (not awaited) and the browser.
            Session.IsProcessing = false;
            Log?.Stop();
            Result?.Stop();
            Driver?.DisposeAsync();
            Browser?.DisposeBrowser();
        }
        public void ResetCount()
        {
            CountNewMessage = 0;
        }
    }
}
