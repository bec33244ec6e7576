/*
 * Shows a list in a read-only grid. A half-second timer rebinds the grid to a copy of the list,
 * and only when the AdaPerubahan flag is set. Writers change Datas and set the flag; each tick
 * clears the flag and rebinds on the form's thread. AxLog builds on this to add time-stamped log
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>A read-only grid over a list that is redrawn, on the form's thread, when AdaPerubahan says the list changed.</summary>
    public class AxGrid<T> : UserControl
    {
        protected readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so the grid redraws at most twice a
        /// second, however often rows are added.
        /// </summary>
        private readonly Timer Redraw = new Timer { Interval = 500 };

        public List<T> Datas { get; set; } = new List<T>();
        public bool AdaPerubahan { get; set; }

        public AxGrid()
        {
            Dock = DockStyle.Fill;
            Controls.Add(Grid);
            Redraw.Tick += (s, e) =>
            {
                if (!AdaPerubahan) return;
                AdaPerubahan = false;
                // The grid is bound to a copy, so rows added to Datas later do not change the
                // bound list; they appear after the next tick.
                Grid.DataSource = Datas.ToList();
            };
            Redraw.Start();
        }

        public void ClearData()
        {
            Datas.Clear();
            AdaPerubahan = true;
        }

        /// <summary>
        /// After Stop, changes to Datas are no longer shown.
        /// </summary>
        public void Stop() => Redraw.Stop();
    }

    public class AxLog : AxGrid<Log>
    {
        public bool IsDebug { get; set; }

        public void Add(string message, string source)
        {
            Datas.Add(new Log { Time = DateTime.Now, Source = source, Message = message });
            AdaPerubahan = true;
        }

        /// <summary>The application's own trace, written to the console.</summary>
        public void Global(string message) => Console.WriteLine(message);

        /// <summary>
        /// Nothing is logged unless IsDebug is on.
        /// </summary>
        public void Debug(string message)
        {
            if (IsDebug) Add(message, "Debug");
        }
    }
}
