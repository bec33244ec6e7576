using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;
using static Obsalin.ControlHelper;

namespace Obsalin
{
    public partial class ScrapeForm
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            MainContainer = new UISplitContainer { Dock = DockStyle.Fill, Size = new Size(1200, 720), SplitterDistance = 560 };
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabProcess = new TabPage();
            TabResult = new TabPage();
            TabLogs = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabProcess, TabResult, TabLogs });
            MainContainer.Panel2.Controls.Add(Tab1);

            LblCategory = At(TabProcess, new UILabel(), 10, 18, 120);
            Category = At(TabProcess, new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 140, 15, 300);
            LblLimitResults = At(TabProcess, new UILabel(), 10, 53, 120);
            LimitResults = At(TabProcess, new UITextBox(), 140, 50, 100);
            LblSaveToList = At(TabProcess, new UILabel(), 10, 88, 120);
            SaveToList = At(TabProcess, new UIComboTreeView { Height = 110 }, 140, 85, 300);
            BtnRefreshList = At(TabProcess, new UISymbolButton { Height = 30 }, 450, 85, 130);
            BtnAddList = At(TabProcess, new UISymbolButton { Height = 30 }, 450, 120, 130);
            LblOptions = At(TabProcess, new UILabel(), 10, 213, 120);
            IsDebug = At(TabProcess, new UICheckBox(), 140, 210, 110);
            IsLoadImages = At(TabProcess, new UICheckBox(), 255, 210, 140);
            BtnOtherOptions = At(TabProcess, new UISymbolButton { Height = 30 }, 450, 205, 130);
            BtnProses = At(TabProcess, new UIButton { Height = 36 }, 140, 255, 140);
            BtnContinue = At(TabProcess, new UIButton { Height = 36, Visible = false }, 290, 255, 140);
            BtnActions = At(TabProcess, new UIButton { Height = 36 }, 450, 255, 130);
            Progres = At(TabProcess, new UIProcessBar { Visible = false }, 140, 305, 440);
            Waiting = At(TabProcess, new UIProgressIndicator { Height = 8, Visible = false }, 140, 335, 440);
            LblData = At(TabProcess, new UILabel(), 10, 358, 120);
            BtnExportToExcel = At(TabProcess, new UIButton { Height = 30, Visible = false }, 140, 353, 180);

            MnClearCache = new ToolStripMenuItem();
            MnTest = new ToolStripMenuItem();
            MnActions = new UIContextMenuStrip();
            MnActions.Items.AddRange(new ToolStripItem[] { MnClearCache, MnTest });
            TimerWaiting = new Timer(components);

            ClientSize = new Size(1200, 720);
            Controls.Add(MainContainer);

            Load += FrmOnLoad;
            Category.SelectedIndexChanged += Category_SelectedIndexChanged;
            Category.SelectedIndexChanged += Search_ClickAsync;
            LimitResults.KeyDown += LimitResults_KeyDown;
            LimitResults.TextChanged += LimitResults_TextChanged;
            IsDebug.CheckedChanged += IsDebug_CheckedChanged;
            IsLoadImages.CheckedChanged += IsLoadImages_CheckedChanged;
            BtnRefreshList.Click += BtnRefresh_Click;
            BtnAddList.Click += BtnAddList_Click;
            BtnOtherOptions.Click += BtnSetting_Click;
            BtnProses.Click += BtnProses_Click;
            BtnContinue.Click += BtnContinue_Click;
            BtnActions.Click += BtnActions_Click;
            BtnExportToExcel.Click += BtnExportToExcel_Click;
            MnClearCache.Click += MnClearCache_Click;
            MnTest.Click += MnTest_Click;
            TimerWaiting.Tick += TimerWaiting_Tick;
        }
    }
}
