/*
 * Data records: a lead that is saved to lists and exported, an ad whose seller is still to be
 * read, and a row shown in the log grid.
 */
using System;
using System.ComponentModel;
using MiniExcelLibs.Attributes;
using Newtonsoft.Json;

namespace Obsalin
{
    public class Lead
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// Hidden from JSON, from grid columns through Browsable(false), and from Excel export;
        /// SaveLeads sets it after saving.
        /// </summary>
        [JsonIgnore, Browsable(false), ExcelIgnore]
        public bool IsSaved { get; set; }
    }

    /// <summary>An ad found on a listing page, whose seller is still to be read.</summary>
    public class LeadTarget
    {
        /// <summary>
        /// An absolute URL, made by resolving the ad's href against the site URL.
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// The key GetTargets uses so that each seller appears only once.
        /// </summary>
        public string UserId { get; set; }
        public bool IsDone { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Source { get; set; }
        public string Message { get; set; }
    }
}
