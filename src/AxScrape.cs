using System;
using System.IO;
using MiniExcelLibs;
using Sunny.UI;

namespace Obsalin
{
    /// <summary>The Result tab: the leads of the run; a double click opens a lead's ad.</summary>
    public class AxScrape : AxGrid<Lead>
    {
        private readonly string ToolName;
        private readonly AxLog Log;

        public event EventHandler<string> OpenUrl;

        public AxScrape(string toolName, AxLog log)
        {
            ToolName = toolName;
            Log = log;
            Grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0) OpenUrl?.Invoke(this, ((Lead)Grid.Rows[e.RowIndex].DataBoundItem).Url);
            };
        }

        public void LoadFromSession(string listName, int countNew, bool callFromRefresh) => AdaPerubahan = true;

        /// <summary>Writes every lead, under a header row, to an .xlsx file; an empty name means one named after the tool and the time.</summary>
        public void ExportData(string fileName)
        {
            if (StringHelper.IsNullOrWhiteSpace(fileName))
                fileName = Path.Combine(App.PathData, "exports", $"{ToolName}_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx");
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            MiniExcel.SaveAs(fileName, Datas, overwriteFile: true);
            Log.Add(string.Format(BaseConfig<TranslationStrings>.Current.ExportedTo, fileName), "");
        }
    }
}
