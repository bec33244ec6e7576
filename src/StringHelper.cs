using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obsalin
{
    public static class StringHelper
    {
        public static bool IsNullOrWhiteSpace(string value) => string.IsNullOrWhiteSpace(value);

        public static bool IsNumber(object value) => long.TryParse(Convert.ToString(value), out _);

        public static string Concat(params object[] values) => string.Concat(values);

        /// <summary>The text between the first start and the next end after it; empty when either is missing.</summary>
        public static string GetBetween(this string value, string start, string end)
        {
            var from = value.IndexOf(start, StringComparison.Ordinal);
            if (from < 0) return "";
            from += start.Length;
            var to = value.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : value.Substring(from, to - from);
        }
    }

    public static class TreeviewHelper
    {
        public static IEnumerable<TreeNode> Descendants(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in Descendants(node.Nodes))
                    yield return child;
            }
        }
    }

    public static class ControlHelper
    {
        /// <summary>Places the control in the parent at x, y with the width given and its own height.</summary>
        public static T At<T>(Control parent, T control, int x, int y, int width) where T : Control
        {
            control.SetBounds(x, y, width, control.Height);
            parent.Controls.Add(control);
            return control;
        }
    }
}
