/*
 * Drives the options dialog and the main form on the shared UI thread. The tests check that OK
 * refuses bad input but saves valid settings with the password kept encrypted in the session file.
 * They check that new URL filters rebuild the browser, and that Reset changes only the fields
 * until Cancel. They also check that the phone-initial preview follows the format and the
 * initials, and that the session and the form's choices outlast a close and reopen.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsalin;
using Sunny.UI;
using Xunit;
using Z.ExtensionMethods;

namespace Tests
{
    public class OptionsTests
    {
        private static T Field<T>(Frm900MdSetting dialog, string name) => Ui.Get<T>(dialog, name);

        private static Frm900MdSetting OpenOptions(ScrapeForm form)
        {
            // Post is used instead of Do because the click opens a modal dialog and Invoke would
            // block until it closed; Dialog then polls for the visible form.
            Ui.Post(() => form.BtnOtherOptions.PerformClick());
            return Ui.Dialog<Frm900MdSetting>();
        }

        [Fact]
        public void OkWritesTheSettingsKeepsThePasswordEncryptedAndAppliesNewFilters()
        {
            using var env = new Env();
            var form = env.Open();
            var browser = env.Browser;
            var dialog = OpenOptions(form);
            Ui.Do(() =>
            {
                Field<UITextBox>(dialog, "Password").Text = "s3cret";
                Field<UITextBox>(dialog, "FilterUrls").Text = "item/|";
                // A non-numeric interval makes this OK fail: the dialog stays open, so IsOK is
                // false and nothing is applied.
                Field<UITextBox>(dialog, "IntervalListMin").Text = "x";
                Field<UISymbolButton>(dialog, "btnOK").PerformClick();
            });
            Assert.False(Ui.Run(() => dialog.IsOK));
            Ui.Do(() =>
            {
                Field<UITextBox>(dialog, "IntervalListMin").Text = "2";
                Field<UITextBox>(dialog, "FilterPhoneInitial").Text = "5";
                Field<UISymbolButton>(dialog, "btnOK").PerformClick();
            });
            // Applying the new blocked URLs replaces the browser object, so the wait is for a
            // different instance that has finished loading.
            Ui.WaitFor(() => env.Browser != browser && env.Browser.IsLoaded);
            Ui.Do(() =>
            {
                var cfg = env.Session.Cfg;
                Assert.Equal(("item/", 2), (cfg.FilterUrls, cfg.IntervalListMin));
                // The stored password is its encrypted form, and decrypting it gives back the
                // typed text.
                Assert.Equal("s3cret", cfg.Password.DecryptRSA(""));
                Assert.Equal(new[] { "item/" }, env.Browser.WebView.BlockedUrls);
                // After the swap the panel must hold a single control, not the old and the new
                // browser side by side.
                Assert.Single(form.MainContainer.Panel1.Controls);
            });
            // Exactly one session file exists, and it holds the encrypted password, never the
            // plain one.
            var saved = File.ReadAllText(Directory.GetFiles(App.PathSessions).Single());
            Assert.Contains(Ui.Run(() => env.Session.Cfg.Password), saved);
            Assert.DoesNotContain("s3cret", saved);

            dialog = OpenOptions(form);
            Ui.Do(() =>
            {
                Assert.Equal("s3cret", Field<UITextBox>(dialog, "Password").Text);
                // Reset only refills the fields with defaults; after Cancel the session still has
                // the values saved by the earlier OK.
                Field<UISymbolButton>(dialog, "BtnReset").PerformClick();
                Assert.Equal(("1", ""), (Field<UITextBox>(dialog, "IntervalListMin").Text, Field<UITextBox>(dialog, "FilterUrls").Text));
                Field<UISymbolButton>(dialog, "btnCancel").PerformClick();
            });
            Ui.WaitFor(() => !dialog.Visible);
            Assert.Equal(("item/", 2, "5"), Ui.Run(() => (env.Session.Cfg.FilterUrls, env.Session.Cfg.IntervalListMin, env.Session.Cfg.FilterPhoneInitial)));
        }

        [Fact]
        public void ThePhoneInitialPreviewFollowsTheFormatAndTheInitials()
        {
            using var env = new Env();
            var dialog = OpenOptions(env.Open());
            Ui.Do(() =>
            {
                Field<UIComboBox>(dialog, "PhoneFormat").SelectedIndex = 1;
                Field<UITextBox>(dialog, "FilterPhoneInitial").Text = "9; 8";
                Assert.Equal("+919⍱；+918⍱/" + BaseConfig<TranslationStrings>.Current.PhoneInitial, Field<UILabel>(dialog, "FilterPhoneInitialInfo").Text);
                // Setting DialogResult directly closes the dialog without pressing either button.
                dialog.DialogResult = DialogResult.Cancel;
            });
        }

        [Fact]
        public void TheSessionAndTheFormsChoicesOutliveARestart()
        {
            using var env = new Env();
            var form = env.Open();
            Ui.Do(() =>
            {
                form.Category.SelectedIndex = 3;
                form.LimitResults.Text = "7";
                form.IsDebug.Checked = true;
                env.Session.Cfg.FilterPhoneInitial = "7";
                form.Close();
            });
            // Open builds a new form, so these values can only come from what closing the first
            // form saved.
            form = env.Open();
            Ui.Do(() =>
            {
                Assert.Equal(("Properties", "7", true), (form.Category.Text, form.LimitResults.Text, form.IsDebug.Checked));
                Assert.Equal("7", env.Session.Cfg.FilterPhoneInitial);
            });
        }
    }
}
