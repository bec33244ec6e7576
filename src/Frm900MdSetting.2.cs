using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Z.ExtensionMethods;
using Microsoft.Web.WebView2.Core.DevToolsProtocolExtension;
using Mapster;
using Sunny.UI;
using System.Windows.Forms;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;

namespace Obsalin
{
    public partial class Frm900MdSetting : UIEditForm
    {
        private AppSession Session = null;
        private bool SdhInit = false;
        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private Sunny.UI.UITextBox FilterUrls;
        private Sunny.UI.UILabel LblFilterUrls;
        private Sunny.UI.UILabel LblSecond1;
        private Sunny.UI.UITextBox IntervalListMin;
        private Sunny.UI.UILabel LblIntervalList;
        private Sunny.UI.UILabel uiLabel11;
        private Sunny.UI.UITextBox IntervalListMax;
        private Sunny.UI.UILabel uiLabel7;
        private Sunny.UI.UITextBox IntervalNextPageMax;
        private Sunny.UI.UILabel LblSecond2;
        private Sunny.UI.UITextBox IntervalNextPageMin;
        private Sunny.UI.UILabel LblIntervalNextPage;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UITextBox IntervalDetailMax;
        private Sunny.UI.UILabel LblSecond3;
        private Sunny.UI.UITextBox IntervalDetailMin;
        private Sunny.UI.UILabel LblIntervalDetail;
        private Sunny.UI.UISymbolButton BtnReset;
        private Sunny.UI.UITextBox Password;
        private Sunny.UI.UILabel LblPassword;
        private Sunny.UI.UITextBox Username;
        private Sunny.UI.UILabel LblUsername;
        private Sunny.UI.UILabel LblLogin;
        private Sunny.UI.UILabel LblInterval;
        private Sunny.UI.UILabel LblOptions;
        private Sunny.UI.UICheckBox IsSaveOnlyHasPhone;
        private Sunny.UI.UILabel FilterPhoneInitialInfo;
        private Sunny.UI.UITextBox FilterPhoneInitial;
        private Sunny.UI.UILabel LblPhoneFormat;
        private Sunny.UI.UILabel LblFilterPhoneInitial;
        private Sunny.UI.UIComboBox PhoneFormat;

        public Frm900MdSetting(AppSession session)
        {
            InitializeComponent();
            Session = session;
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (string.IsNullOrEmpty(cfg.Password) == false)
                Password.Text = cfg.Password.DecryptRSA(Module1.SERT(@"꜊ꜟ꜉ꜘꜪꝊꝈꜟꝉꜷ꜒ꜭꜲꜰꝊꜯ꜈꜒Ꜧꜰ", 333752190));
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
            var CT = BaseConfig<TranslationStrings>.Current;
            Text = CT.Options;
            TabOptions.Text = CT.Options;
            TabFilters.Text = CT.Filters;
            LblLogin.Text = CT.Login;
            LblUsername.Text = CT.Username;
            LblPassword.Text = CT.Password;
            LblOptions.Text = CT.Options;
            IsSaveOnlyHasPhone.Text = CT.IsSaveOnlyHasPhone;
            LblInterval.Text = CT.Interval;
            LblIntervalList.Text = CT.GetDetail;
            LblIntervalNextPage.Text = CT.NextPage;
            LblIntervalDetail.Text = CT.GetDetail;
            LblSecond1.Text = CT.Seconds;
            LblSecond2.Text = CT.Seconds;
            LblSecond3.Text = CT.Seconds;
            LblFilterUrls.Text = CT.FilterBlockedUrls;
            BtnReset.Text = CT.ResetDefault;
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;
            if (SdhInit) SetFilterPhoneInitial();
        }
        private void Frm900MdSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }
        private void BtnReset_Click(object sender, EventArgs e)
        {
            var cfg = new AppSettings();
            SetCfg(cfg);
        }
        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }
        public void SetFilterPhoneInitial()
        {
            string s = "";
            try
            {
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("\uF8D1", 1003485430), "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (string.IsNullOrEmpty(PhoneFormat.Text) == false && string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                {
                    string posi = StringHelper.GetBetween(PhoneFormat.Text, Module1.SERT("\uF6D1", 1410397945), Module1.SERT(@"ᶈ", 232005025));
                    if (string.IsNullOrEmpty(FilterPhoneInitial.Text) == false)
                    {
                        string[] strings = Extensions.Split(FilterPhoneInitial.Text, Module1.SERT(@"픻", 1427100928), StringSplitOptions.None);
                        var ls = new List<string>();
                        foreach (var item in strings)
                            ls.Add(posi + item + Module1.SERT(@"ꥨꥨ", 2127079696));
                        s = string.Join(Module1.SERT(@"溳溿", 1096380063), ls);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Debug("||" + ex.Message, Module1.SERT(@"繾繉繉織繉", 395738683));
            }
            FilterPhoneInitialInfo.Text = s + Module1.SERT(@"崤崪", 8740106) + BaseConfig<TranslationStrings>.Current.PhoneInitial;
        }
        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
