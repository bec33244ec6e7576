using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;
using static Obsalin.ControlHelper;

namespace Obsalin
{
    public partial class Frm900MdSetting
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            LblLogin = At(TabOptions, new UILabel(), 10, 10, 300);
            LblUsername = At(TabOptions, new UILabel(), 20, 40, 130);
            Username = At(TabOptions, new UITextBox(), 160, 37, 220);
            LblPassword = At(TabOptions, new UILabel(), 20, 72, 130);
            Password = At(TabOptions, new UITextBox { PasswordChar = '*' }, 160, 69, 220);
            LblOptions = At(TabOptions, new UILabel(), 10, 105, 300);
            LblPhoneFormat = At(TabOptions, new UILabel(), 20, 135, 130);
            PhoneFormat = At(TabOptions, new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 160, 132, 320);
            PhoneFormat.Items.AddRange(new object[] { "Local (0) Ex: 09845011223", "International (+91) Ex: +919845011223", "International (91) Ex: 919845011223" });
            LblFilterPhoneInitial = At(TabOptions, new UILabel(), 20, 167, 130);
            FilterPhoneInitial = At(TabOptions, new UITextBox(), 160, 164, 220);
            FilterPhoneInitialInfo = At(TabOptions, new UILabel(), 160, 192, 320);
            IsSaveOnlyHasPhone = At(TabOptions, new UICheckBox(), 160, 216, 320);
            LblInterval = At(TabOptions, new UILabel(), 10, 250, 300);
            LblIntervalList = At(TabOptions, new UILabel(), 20, 282, 130);
            IntervalListMin = At(TabOptions, new UITextBox(), 160, 279, 50);
            uiLabel11 = At(TabOptions, new UILabel { Text = "-" }, 215, 282, 15);
            IntervalListMax = At(TabOptions, new UITextBox(), 235, 279, 50);
            LblSecond1 = At(TabOptions, new UILabel(), 295, 282, 100);
            LblIntervalNextPage = At(TabOptions, new UILabel(), 20, 314, 130);
            IntervalNextPageMin = At(TabOptions, new UITextBox(), 160, 311, 50);
            uiLabel7 = At(TabOptions, new UILabel { Text = "-" }, 215, 314, 15);
            IntervalNextPageMax = At(TabOptions, new UITextBox(), 235, 311, 50);
            LblSecond2 = At(TabOptions, new UILabel(), 295, 314, 100);
            LblIntervalDetail = At(TabOptions, new UILabel(), 20, 346, 130);
            IntervalDetailMin = At(TabOptions, new UITextBox(), 160, 343, 50);
            uiLabel1 = At(TabOptions, new UILabel { Text = "-" }, 215, 346, 15);
            IntervalDetailMax = At(TabOptions, new UITextBox(), 235, 343, 50);
            LblSecond3 = At(TabOptions, new UILabel(), 295, 346, 100);
            BtnReset = At(TabOptions, new UISymbolButton { Height = 30 }, 160, 382, 160);

            LblFilterUrls = At(TabFilters, new UILabel(), 10, 10, 400);
            FilterUrls = At(TabFilters, new UITextBox { Multiline = true, Height = 300 }, 10, 38, 460);

            ClientSize = new Size(500, 500);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(Tab1);
            Tab1.BringToFront();

            Load += Frm900MdSetting_Load;
            FormClosed += Frm900MdSetting_FormClosed;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
        }
    }
}
