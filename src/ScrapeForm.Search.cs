/*
 * On a search click, saves the chosen category in the session, builds the target URL from the base
 * URL, a decoded fragment and the category id, then navigates the browser there; any exception is
 * logged.
 */
using System;

namespace Obsalin
{
    public partial class ScrapeForm : FrmWithCallBack
    {

        private async void Search_ClickAsync(object sender, EventArgs e)
        {
            try
            {
                Session.Category = Category.Text;

                var categoryId = GetCategoryId(Session.Category);
                Url = UrlUtama + Module1.SERT("뢽", 1806284946) + categoryId;

                // Url is updated even when no browser exists; only navigation is skipped.
                if (Browser != null)
                {
                    // Stops any page still loading before the new navigation starts.
                    Browser.WebView.Stop();
                    await Browser.NavigateAndWaitAsync(Url, 30000);
                }
            }
            catch (Exception ex)
            {
                // The async void handler catches everything here, since no caller can observe its
                // exceptions.
                AddLog($"Error: {ex.Message}", Module1.SERT("킚킭킭킰킭", 1898762463), true);
            }
        }
    }
}
