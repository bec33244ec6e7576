/*
 * Covers form load and the start of a run. Load fills the list tree, then waits up to ten seconds
 * for Browser to exist, then starts it. Start requires a chosen list. It then copies the inputs
 * into the session and clears the grids and targets. Next it locks the inputs, resets the counters
 * and paging, starts both save timers, saves the session and creates the driver. Both methods
 * record a step number in retryCount, so a caught exception is logged as "step: message".
 */
using AngleSharp.Html;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using Microsoft.CSharp.RuntimeBinder;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class ScrapeForm : FrmWithCallBack
    {
        private async void FrmOnLoad(object sender, EventArgs e)
        {
            // Marks the step reached, not a retry count; a log entry such as "2: ..." shows which
            // step threw.
            int retryCount = 0;
            try
            {
                retryCount = 1;
                await SetDataList(false);

                retryCount = 2;
                int waitLimit = 10000;
                int waitCount = 0;
                // waitLimit / 100 gives 100 polls of 100 ms, about ten seconds. If Browser is
                // still null after that, step 3 throws and is logged as "3: ...".
                while (waitCount < waitLimit / 100)
                {
                    if (Browser != null) break;
                    await Task.Delay(100);
                    waitCount++;
                }

                retryCount = 3;
                await Browser.InitBrowser();
            }
            catch (Exception lastException)
            {
                AddLog(string.Format("{0}: {1}", retryCount, lastException.Message), "❌", true);
            }
        }

        public override async void Start()
        {
            int retryCount = 0;
            try
            {
                retryCount = 1;
                // With no list chosen, the run is refused and only IsProcessing is changed.
                if (string.IsNullOrEmpty(SaveToList.Text))
                {
                    ShowWarningDialog(Sunny.UI.BaseConfig<TranslationStrings>.Current.SelectListBeforeStart, false);
                    Session.IsProcessing = false;
                    return;
                }

                retryCount = 2;
                BtnProses.Enabled = false;

                retryCount = 3;
                Session.Category = Category.Text;
                // Non-numeric text gives a limit of 0.
                Session.TargetLimit = int.TryParse(LimitResults.Text, out var limitValue) ? limitValue : 0;
                Session.IsDebug = IsDebug.Checked;
                Session.IsLoadImage = IsLoadImages.Checked;

                retryCount = 4;
                Session.LastProcess = "";


                AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.Starting,"⏳", callJsMethod: true);

                FrmMenu.ShowInfoTipSuccess(Account, "⇥");
                Log.ClearData();
                Result.ClearData();
                Session.Targets.Clear();

                // When the box holds this word, the text becomes "1000" before it is parsed again
                // below, so TargetLimit is 1000 instead of 0.
                if (LimitResults.Text == "무한")
                    LimitResults.Text = "1000";

                // Category and TargetLimit are read again because the limit text may have just
                // changed.
                Session.SearchKeyword = "";
                Session.Category = Category.Text;
                Session.TargetLimit = int.TryParse(LimitResults.Text, out limitValue) ? limitValue : 0;
                // Checked nodes at any depth of the tree: their Names go to ListIds and their
                // Texts to ListIdsStr, in the same order.
                Session.ListIds = TreeviewHelper.Descendants(SaveToList.Nodes)
                    .Where(n => n.Checked)
                    .Select(n => n.Name)
                    .ToList();
                Session.ListIdsStr = TreeviewHelper.Descendants(SaveToList.Nodes)
                    .Where(n => n.Checked)
                    .Select(n => n.Text)
                    .ToList();


                Session.IsDebug = IsDebug.Checked;

                Category.Enabled =
                    LimitResults.Enabled =
                        SaveToList.Enabled =
                            BtnAddList.Enabled =
                                BtnRefreshList.Enabled =
                                    BtnOtherOptions.Enabled =
                                        BtnActions.Enabled = false;
                Progres.Visible = false;
                // Result was cleared just above, so this hides the export button.
                BtnExportToExcel.Visible = Result.Datas.Count > 0;
                Session.Page = 1;
                Session.ScrollKe = 1;
                Session.IsProcessing = true;
                Session.IsStopScroll = false;
                BtnProses.Text = Sunny.UI.BaseConfig<TranslationStrings>.Current.Stop;
                // The chained assignment resets all three counters to 0.
                Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;

                retryCount = 5;
                // Both timers run for the whole length of the run.
                timerSaveSetting.Enabled = timerSaveToDb.Enabled = true;
                Session.LastUpdate = DateTime.UtcNow;
                SaveSession(false);

                retryCount = 6;
                await Browser.InitDriver("");
            }
            catch (Exception lastException)
            {
                AddLog(string.Format("{0}: {1}", retryCount, lastException.Message), "❌", true);
            }
        }
    }
}
