using System;
using Sunny.UI;

namespace Obsalin
{
    /// <summary>The tools' base form: Start, the settings button, and the log that AddLog writes to.</summary>
    public class FrmWithCallBack : UIForm
    {
        protected AxLog LogGrid;

        public virtual void Start() { }

        protected virtual void BtnSetting_Click(object sender, EventArgs e) { }

        public void AddLog(string message, string source, bool callJsMethod = false) => LogGrid?.Add(message, source);
    }
}
