// Stand-in for the SunnyUI control library (not served here): thin subclasses of the Windows Forms
// controls that Mono runs, with only the members the project calls.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    public enum UIStyle { Orange }

    public class BaseConfig<T> where T : new()
    {
        public static T Current { get; } = new T();
    }

    public class UIForm : Form
    {
        /// <summary>
        /// Render has an empty body in this stub and so applies no style, whereas SunnyUI's Render
        /// restyles the form.
        /// </summary>
        public void Render() { }

        public void ShowWarningDialog(string message, bool showMask = false) => UIMessageForm.Show(this, "", message, false);

        /// <summary>
        /// This stub ignores style and showMask and shows a plain Windows Forms box with OK and
        /// Cancel, unlike SunnyUI, which styles its dialog; only OK returns true.
        /// </summary>
        public bool ShowAskDialog(string title, string message, UIStyle style, bool showMask = false) => UIMessageForm.Show(this, title, message, true);
    }

    public class UIMessageForm : Form
    {
        public static bool Show(IWin32Window owner, string title, string message, bool ask)
        {
            using var form = new UIMessageForm { Text = title, ClientSize = new Size(420, 150), StartPosition = FormStartPosition.CenterParent };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(ask ? 220 : 310, 110, 90, 30) };
            form.Controls.Add(new Label { Text = message, Bounds = new Rectangle(10, 10, 400, 90) });
            form.Controls.Add(ok);
            if (ask) form.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(320, 110, 90, 30) });
            form.AcceptButton = ok;
            return form.ShowDialog(owner) == DialogResult.OK;
        }
    }

    public class UIEditForm : UIForm
    {
        protected UISymbolButton btnOK = new UISymbolButton { Text = "OK", Dock = DockStyle.Right };
        protected UISymbolButton btnCancel = new UISymbolButton { Text = "Cancel", Dock = DockStyle.Right };

        private bool OkPending;

        public bool IsOK => DialogResult == DialogResult.OK;

        /// <summary>OK closes the form once the click is handled, unless a handler sets None meanwhile
        /// (Mono's Form would close at once on OK).</summary>
        public new DialogResult DialogResult
        {
            get => base.DialogResult;
            set { OkPending = false; base.DialogResult = value; }
        }

        public UIEditForm()
        {
            var bar = new Panel { Dock = DockStyle.Bottom, Height = 40, Padding = new Padding(6) };
            bar.Controls.Add(btnOK);
            bar.Controls.Add(btnCancel);
            Controls.Add(bar);
            btnOK.Click += (s, e) =>
            {
                OkPending = true;
                BeginInvoke(new System.Action(() => { if (OkPending) DialogResult = DialogResult.OK; }));
            };
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
        }
    }

    public class UIButton : Button
    {
        public void ShowContextMenuStrip(ContextMenuStrip menu, int x, int y) => menu.Show(this, x, y);
    }

    public class UISymbolButton : UIButton { }
    public class UILabel : Label { }
    public class UICheckBox : CheckBox { }
    public class UITextBox : TextBox { }
    public class UIComboBox : ComboBox { }
    public class UITabControl : TabControl { }
    public class UISplitContainer : SplitContainer { }
    public class UIProcessBar : ProgressBar { }
    public class UIContextMenuStrip : ContextMenuStrip { }

    public class UIProgressIndicator : ProgressBar
    {
        public UIProgressIndicator() { Style = ProgressBarStyle.Marquee; }
    }

    /// <summary>A tree of check boxes whose Text is the checked nodes' names, as the combo shows them.</summary>
    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView() { CheckBoxes = true; }

        public override string Text
        {
            get => string.Join("; ", Obsalin.TreeviewHelper.Descendants(Nodes).Where(n => n.Checked).Select(n => n.Text));
            set { }
        }
    }
}
