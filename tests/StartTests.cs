/*
 * Opening the form should label its tabs and controls from the current translation strings, fill
 * the category and save-to-list choices, and load the site in the embedded browser.
 */
using Obsalin;
using Sunny.UI;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void TheFormOpensLabelledWithItsListsAndTheSiteLoaded()
        {
            using var env = new Env();
            var form = env.Open();
            Ui.Do(() =>
            {
                // The expected labels come from the same translation config the form reads, not
                // from literal text.
                var t = BaseConfig<TranslationStrings>.Current;
                Assert.Equal(new[] { t.Process, t.Result, t.Logs }, new[] { form.TabProcess.Text, form.TabResult.Text, form.TabLogs.Text });
                Assert.Equal(t.Start, form.BtnProses.Text);
                Assert.Equal(t.SaveToList, form.LblSaveToList.Text);
                Assert.Equal(4, form.Category.Items.Count);
                Assert.Equal("New prospects", form.SaveToList.Nodes[0].Text);
                Assert.Same(env.Browser.WebView, form.MainContainer.Panel1.Controls[0]);
                Assert.Contains("Classifieds", env.Browser.WebView.Text);
            });
        }
    }
}
