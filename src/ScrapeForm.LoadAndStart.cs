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
            int retryCount = 0;
            try
            {
                retryCount = 1;
                await SetDataList(false);

                retryCount = 2;
                int waitLimit = 10000;
                int waitCount = 0;
                while (waitCount < waitLimit / 100)
                {
                    if (Browser != null) break;
                    await Task.Delay(100);
                    waitCount++;
                }

                retryCount = 3;
                var hasilinitbrowsernew = await Browser.InitBrowser();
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
                if (string.IsNullOrEmpty(((Control)SaveToList).Text))
                {
                    ShowWarningDialog(Sunny.UI.BaseConfig<TranslationStrings>.Current.SelectListBeforeStart, false);
                    Session.IsProcessing = false;
                    return;
                }

                retryCount = 2;
                ((Control)BtnProses).Enabled = false;

                retryCount = 3;
                Session.Category = ((Control)Category).Text;
                Session.TargetLimit = int.TryParse(((Control)LimitResults).Text, out var limitValue) ? limitValue : 0;
                Session.IsDebug = (IsDebug).Checked;
                Session.IsLoadImage = (IsLoadImages).Checked;

                retryCount = 4;
                Session.LastProcess = "";


                AddLog(Sunny.UI.BaseConfig<TranslationStrings>.Current.Starting,"⏳", callJsMethod: true);

                FrmMenu.ShowInfoTipSuccess(Account, "⇥");
                Log.ClearData();
                Result.ClearData();
                Session.Targets.Clear();

                if (((Control)LimitResults).Text == "무한")
                    LimitResults.Text = "1000";

                Session.SearchKeyword = "";
                Session.Category = ((Control)Category).Text;
                Session.TargetLimit = int.TryParse(((Control)LimitResults).Text, out limitValue) ? limitValue : 0;
                Session.ListIds = ((IEnumerable<TreeNode>)TreeviewHelper.Descendants((TreeNodeCollection)SaveToList.Nodes))
                    .Where<TreeNode>((Func<TreeNode, bool>)(n => n.Checked))
                    .Select<TreeNode, string>((Func<TreeNode, string>)(n => n.Name))
                    .ToList<string>();
                Session.ListIdsStr = ((IEnumerable<TreeNode>)TreeviewHelper.Descendants((TreeNodeCollection)SaveToList.Nodes))
                    .Where<TreeNode>((Func<TreeNode, bool>)(n => n.Checked))
                    .Select<TreeNode, string>((Func<TreeNode, string>)(n => n.Text))
                    .ToList<string>();


                Session.IsDebug = (IsDebug).Checked;

                ((Control)Category).Enabled =
                    ((Control)LimitResults).Enabled =
                        ((Control)SaveToList).Enabled =
                            ((Control)BtnAddList).Enabled =
                                ((Control)BtnRefreshList).Enabled =
                                    ((Control)BtnOtherOptions).Enabled =
                                        ((Control)BtnActions).Enabled = false;
                ((Control)Progres).Visible = false;
                ((Control)BtnExportToExcel).Visible = Result.Datas.Count > 0;
                Session.Page = 1;
                Session.ScrollKe = 1;
                Session.IsProcessing = true;
                Session.IsStopScroll = false;
                ((Control)BtnProses).Text = Sunny.UI.BaseConfig<TranslationStrings>.Current.Stop;
                Session.JmlInsert = Session.JmlUpdate = Session.JmlIgnored = 0;

                retryCount = 5;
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
