/*
 * Settings dialog that copies an AppSettings object into its controls and, on OK, writes the
 * control values back into the shared Session.Cfg. SetCfg fills the controls, both when loading
 * settings and when the reset button restores a fresh AppSettings. Some handlers write to
 * Session.Cfg as soon as a control changes, so those values reach the shared config even if the
 * dialog is later cancelled. Once SdhInit is true, a change to the phone format or the prefix
 * filter runs SetFilterPhoneInitial to rebuild the preview label.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Z.ExtensionMethods;
using Sunny.UI;

namespace Obsalin;

public partial class Frm900MdSetting : UIEditForm
{
    private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
        Session.Cfg.PhoneFormat = PhoneFormat.Text;

        // Change events raised while SdhInit is false skip the preview rebuild.
        if (SdhInit) SetFilterPhoneInitial();
    }

    private void BtnReset_Click(object sender, EventArgs e)
    {
        // A new AppSettings supplies the defaults, and only the controls change here; the interval
        // and login values reach Session.Cfg when OK is pressed.
        var cfg = new AppSettings();

        SetCfg(cfg);
    }

    private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
    {
        Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        // Records the last step reached, so the log message in the catch block starts with that
        // step number.
        var line = 0;

        try
        {
            line = 1;

            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

            // Before parsing, an interval box holding -1 is replaced by a fixed fallback, for
            // example IntervalNextPageMax becomes 10, and a single trailing | is trimmed from
            // FilterUrls.
            line = 2;

            //////////////////////////////
            //Intervals
            if (IntervalListMin.Text == "-1") IntervalListMin.Text = "1";
            if (IntervalListMax.Text == "-1") IntervalListMax.Text = "1";
            if (IntervalNextPageMin.Text == "-1") IntervalNextPageMin.Text = "5";
            if (IntervalNextPageMax.Text == "-1") IntervalNextPageMax.Text = "10";
            if (IntervalDetailMin.Text == "-1") IntervalDetailMin.Text = "3";
            if (IntervalDetailMax.Text == "-1") IntervalDetailMax.Text = "5";
            //////////////////////////////
            //Filters
            if (FilterUrls.Text.Right(1) == "|") FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);
            //////////////////////////////
            line = 3;

            Session.Cfg.Username = Username.Text;
            // The password is stored encrypted, and SetCfg decrypts it when filling the box.
            Session.Cfg.Password = Password.Text.EncryptRSA("");

            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;


            // Convert.ToInt32 throws on text that is not a whole number or that overflows an int.
            // The fields assigned above this line then keep their new values, and the rest keep
            // their old ones.
            Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
            Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);

            Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
            Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);

            Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
            Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);


            Session.Cfg.FilterUrls = FilterUrls.Text;

            // Only stamped, in UTC, when every conversion succeeded.
            Session.LastUpdate = DateTime.UtcNow;
        }
        catch (Exception ex)
        {
            App.Debug($"{line}: {ex.Message}", "");
            // Setting DialogResult to None keeps the dialog open so the user can correct the
            // input.
            DialogResult = DialogResult.None;
        }
    }
    private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
    {
        if (SdhInit) SetFilterPhoneInitial();
    }

    #region Properties

    public void SetCfg(AppSettings cfg)
    {
        Username.Text = cfg.Username;
        // Cleared first so that an empty stored password does not leave the previous text in the
        // box.
        Password.Text = "";
        if (!string.IsNullOrEmpty(cfg.Password))
        {
            Password.Text = cfg.Password.DecryptRSA("");
        }
        FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
        // FindStringExact returns -1 when no item matches, which leaves no format selected.
        PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

        IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

        IntervalListMin.Text = cfg.IntervalListMin.ToString();
        IntervalListMax.Text = cfg.IntervalListMax.ToString();

        IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
        IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();

        IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
        IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();

        FilterUrls.Text = cfg.FilterUrls;
    }
    
    public void TranslateForm()
    {
        var t = BaseConfig<TranslationStrings>.Current;

        Text = t.Options;
        TabOptions.Text = t.Options;
        TabFilters.Text = t.Filters;
        LblLogin.Text = t.Login;
        LblUsername.Text = t.Username;
        LblPassword.Text = t.Password;
        LblOptions.Text = t.Options;
        IsSaveOnlyHasPhone.Text = t.IsSaveOnlyHasPhone;
        LblInterval.Text = t.Interval;
        LblIntervalList.Text = t.GetList;
        LblIntervalNextPage.Text = t.NextPage;
        LblIntervalDetail.Text = t.GetDetail;
        LblSecond1.Text = t.Seconds;
        LblSecond2.Text = t.Seconds;
        LblSecond3.Text = t.Seconds;
        LblFilterUrls.Text = t.FilterBlockedUrls;
        BtnReset.Text = t.ResetDefault;
        LblPhoneFormat.Text = t.PhoneFormat;
        LblFilterPhoneInitial.Text = t.FilterPhoneInitial;

    }





    #region SetFilterPhoneInitial
    public void SetFilterPhoneInitial()
    {
        // This initial value is shown whenever either field is empty or an exception occurs.
        var PhoneInitial = "⍱⍬⍨⍢⌢⌢";
        string strNumero = null;
        string[] arrFilters = null;
        string strFormattedPhone = PhoneInitial;

        try
        {
            // Spaces are stripped from the text box itself, and the cleaned value is saved
            // straight to Session.Cfg.
            FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(" ", "");

            Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

            if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
            {
                // Takes the text between the first "(" and the next ")" of the format. For
                // example, format "(33) 0X" with filter "6;7" yields "336⍱" and "337⍱", joined by
                // "；".
                strNumero = PhoneFormat.Text.GetBetween("(", ")");

                if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    arrFilters = FilterPhoneInitial.Text.Split(";", StringSplitOptions.None);

                    var arr = new System.Collections.Generic.List<string>();

                    foreach (var item in arrFilters)
                    {
                        arr.Add($"{strNumero}{item}⍱");
                    }

                    strFormattedPhone = string.Join("；", arr);
                }
            }
        }
        catch (Exception ex)
        {
            App.Debug($": {ex.Message}", "");
        }

        // The preview is the built string, then "/", then the translated PhoneInitial text.
        FilterPhoneInitialInfo.Text = $"{strFormattedPhone}/{BaseConfig<TranslationStrings>.Current.PhoneInitial}";
    }
    #endregion SetFilterPhoneInitial
    #endregion Properties
}
