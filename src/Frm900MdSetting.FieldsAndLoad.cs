/*
 * Holds the settings dialog's fields, constructor, and load and close handlers. On load it takes a
 * JSON snapshot of the session's config, fills the controls from the config, and only then sets
 * SdhInit. When the dialog closes without OK, Session.Cfg is replaced with an object rebuilt from
 * that snapshot, which drops any change made to the config while the dialog was open. The
 * constructor registers the form in App.TranslateForms and translates its texts.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using Sunny.UI;
using System.Windows.Forms;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using Newtonsoft.Json;

namespace Obsalin
{
    public partial class Frm900MdSetting : UIEditForm
    {
        /// <summary>
        /// The caller's session object; on cancel its Cfg is swapped, so the caller sees the
        /// restored config through Session.Cfg.
        /// </summary>
        private AppSession Session = null;
        /// <summary>
        /// Becomes true only after SetCfg has filled the controls in Load.
        /// </summary>
        private bool SdhInit = false;
        /// <summary>
        /// Session.Cfg as JSON, taken at load and used to restore it on cancel.
        /// </summary>
        private string CfgAtLoad;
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
            // The tab pages take the form's own back colour.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;
            App.TranslateForms.Add(this);
            TranslateForm();
        }
        private void Frm900MdSetting_Load(object sender, EventArgs e)
        {
            // The snapshot is taken before SetCfg, so it holds the config as it was before any
            // control handler could change it.
            CfgAtLoad = JsonConvert.SerializeObject(Session.Cfg);
            SetCfg(Session.Cfg);
            SdhInit = true;
            SetFilterPhoneInitial();
        }
        private void Frm900MdSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // IsOK is false for Cancel or the close box. The restored config is a new object, so
            // any other reference to the old Cfg object still holds the edits.
            if (IsOK == false) Session.Cfg = JsonConvert.DeserializeObject<AppSettings>(CfgAtLoad);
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
