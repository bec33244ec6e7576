/*
 * Handles the start-up question of whether to continue an unfinished run, the settings dialog, and
 * the list refresh button. AskToContinue either binds the saved logs and results to the grids or
 * resets the session to page 1 with empty lists. Both paths then start the save timer and create
 * the driver.
 */
using System;
using Sunny.UI;

namespace Obsalin;

public partial class ScrapeForm : FrmWithCallBack
{
    private async void AskToContinue()
    {
        BtnProses.Enabled
        = BtnActions.Enabled
        = false;

        AddLog(BaseConfig<TranslationStrings>.Current.ReadyToStart, "\u2705", true);

        if (IsLastSessionNotCompleted)
        {
            // Cleared before asking, so the question comes up only once per load.
            IsLastSessionNotCompleted = false;

            bool isContinue = ShowAskDialog("\u2754"
                , BaseConfig<TranslationStrings>.Current.SessionNotCompleted.Replace("=TOOL", ToolName)
                , UIStyle.Orange, true);

            // The Continue button is shown only when the user chose to continue.
            BtnContinue.Visible = isContinue;

            if (isContinue)
            {
                // The grids now hold the session's own lists, so later log and result rows are
                // added to the lists the session keeps.
                Log.Datas = Session.Logs;
                Log.AdaPerubahan = true;

                Result.Datas = Session.Results;
                Result.AdaPerubahan = true;

                FrmMenu.TrackEvent(Account, Result.Datas.Count.ToString());

                timerSaveSetting.Enabled = true;
                await Browser.InitDriver("");
            }
            else
            {
                // The chained assignment sets both Page and ScrollKe to 1.
                Session.Page =
                Session.ScrollKe = 1;

                Session.IsProcessing
                = Session.IsStopScroll = false;

                // New empty lists replace the saved ones before they are bound to the grids.
                Session.Targets = [];
                Session.Logs = [];
                Session.Results = [];

                Log.Datas = Session.Logs;
                Log.AdaPerubahan = true;

                Result.Datas = Session.Results;
                Result.AdaPerubahan = true;

                Session.LastUpdate = DateTime.UtcNow;

                timerSaveSetting.Enabled = true;
                await Browser.InitDriver("");
            }
        }
    }

    protected override async void BtnSetting_Click(object sender, EventArgs e)
    {
        // The filter string as it was before the dialog, compared with the value afterwards.
        string? fu = Session.Cfg.FilterUrls;

        using var frmMd900Setting = new Frm900MdSetting(Session);
        frmMd900Setting.Render();

        // ShowDialog blocks until the form closes; by then a cancelled dialog has already restored
        // Session.Cfg.
        frmMd900Setting.ShowDialog();

        if (frmMd900Setting.IsOK)
        {
            SaveSession(true);

            string? eu = Session.Cfg.FilterUrls;
            // A changed filter string rebuilds the browser: the driver and the browser are
            // disposed, set up again and loaded with the opening URL. The comparison is ordinal,
            // so null and "" count as different.
            if (fu != eu)
            {
                if (Driver != null) await Driver.DisposeAsync();
                Browser?.DisposeBrowser();
                SetupBrowser();
                await Browser.InitBrowser();
            }

            eu = null;
        }
    }

    private async void BtnRefresh_Click(object sender, EventArgs e)
    {
        await SetDataList(true);
    }
}
