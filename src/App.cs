using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace Obsalin
{
    public static class App
    {
        /// <summary>The site's base URL, ending with '/'.</summary>
        public static string SiteUrl = ConfigurationManager.AppSettings["SiteUrl"];

        /// <summary>The folder that holds sessions, browser folders and exports.</summary>
        public static string PathData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DataFolder"] ?? "data");

        /// <summary>The lead lists file of the lists service.</summary>
        public static string ListsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["ListsFile"] ?? "lists.json");

        public static List<Form> TranslateForms = new List<Form>();

        public static string PathSessions => Path.Combine(PathData, "sessions") + Path.DirectorySeparatorChar;

        public static LeadListService Lists => new LeadListService(ListsFile);

        public static void Debug(string message, string source) => Console.WriteLine(source + " " + message);
    }

    public class Account
    {
        public string Code { get; set; }
        public int Id { get; set; }
    }
}
