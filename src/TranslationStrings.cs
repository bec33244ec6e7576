/*
 * Holds each caption, label and log message the tool shows as a settable string property, preset
 * to its English text. Tests read the one shared instance through
 * BaseConfig<TranslationStrings>.Current and rebuild log lines with string.Format, so a logged
 * entry matches only when both this text and the arguments agree. Several values are
 * composite-format strings whose {0}, {1} and {2} slots are filled by string.Format, and because
 * every property has a public setter, any text can be replaced at run time.
 */
namespace Obsalin
{
    /// <summary>Every text the tool's forms show, in English.</summary>
    public class TranslationStrings
    {
        public string ToolTitle { get; set; } = "Classifieds leads";
        public string Process { get; set; } = "Process";
        public string Result { get; set; } = "Result";
        public string Logs { get; set; } = "Logs";
        public string Category { get; set; } = "Category";
        public string SelectCategory { get; set; } = "(choose a category)";
        public string LimitResults { get; set; } = "Result limit";
        public string SaveToList { get; set; } = "Save to list";
        public string AddList { get; set; } = "Add to list";
        public string RefreshList { get; set; } = "Refresh";
        public string Options { get; set; } = "Options";
        public string Debug { get; set; } = "Debug";
        public string LoadImages { get; set; } = "Load images";
        public string OtherOptions { get; set; } = "Other options";
        public string Start { get; set; } = "Start";
        public string Stop { get; set; } = "Stop";
        public string Continue { get; set; } = "Continue";
        public string Actions { get; set; } = "Actions";
        public string Data { get; set; } = "Data";
        public string ExportToExcel { get; set; } = "Export to Excel";
        public string ClearCache { get; set; } = "Clear cache";
        public string Test { get; set; } = "Test";
        public string Filters { get; set; } = "Filters";
        public string Login { get; set; } = "Login";
        public string Username { get; set; } = "Username";
        public string Password { get; set; } = "Password";
        public string PhoneFormat { get; set; } = "Phone format";
        public string FilterPhoneInitial { get; set; } = "Phone initials";
        /// <summary>
        /// In the options dialog's phone-initial preview, this text comes after a slash, following
        /// one entry per initial typed (the test's "9; 8" gives two entries).
        /// </summary>
        public string PhoneInitial { get; set; } = "phone initials (separate with ;)";
        public string IsSaveOnlyHasPhone { get; set; } = "Save only sellers with a phone";
        public string Interval { get; set; } = "Intervals";
        public string GetList { get; set; } = "Listing page";
        public string NextPage { get; set; } = "Next page";
        public string GetDetail { get; set; } = "Seller detail";
        public string Seconds { get; set; } = "seconds";
        /// <summary>
        /// The options test types "item/|" and gets blocked URLs of exactly one entry, "item/", so
        /// an empty piece after the last separator is not kept.
        /// </summary>
        public string FilterBlockedUrls { get; set; } = "Blocked URLs (separate with |)";
        public string ResetDefault { get; set; } = "Reset default";
        public string StartByUser { get; set; } = "Started by the user";
        public string StopByUser { get; set; } = "Stopped by the user";
        public string Starting { get; set; } = "Starting...";
        public string ReadyToStart { get; set; } = "Ready to start";
        public string ProgressCompleted { get; set; } = "This session is completed: pick a category to start a new one.";
        public string LoadCategoriesFirst { get; set; } = "Pick a category first.";
        public string SelectListBeforeStart { get; set; } = "Tick a list to save to before you start.";
        /// <summary>
        /// =TOOL is not a composite-format slot, so string.Format leaves it untouched; it stays in
        /// the text unless replaced.
        /// </summary>
        public string SessionNotCompleted { get; set; } = "The last session of =TOOL did not finish. Continue it?";
        public string PleaseWatForLogin { get; set; } = "Opening the site, please wait...";
        public string PleaseLogin { get; set; } = "Log in to the site in the browser if it asks.";
        public string PageRead { get; set; } = "Page {0}: {1} ads";
        public string LeadFound { get; set; } = "Lead: {0} {1}";
        public string LeadSkipped { get; set; } = "Skipped by the phone rules: {0}";
        /// <summary>
        /// The slots take the three counts in the order LeadListService.Save returns them:
        /// inserted, updated, ignored. Saving the same three unchanged leads again logs "0 new, 0
        /// updated, 3 ignored".
        /// </summary>
        public string SavedToLists { get; set; } = "Saved to lists: {0} new, {1} updated, {2} ignored";
        /// <summary>
        /// Its only slot is a lead count; after a run limited to three leads the list test expects
        /// 3 here.
        /// </summary>
        public string Sum10 { get; set; } = "{0} leads written to the ticked lists";
        /// <summary>
        /// The tests wait for exactly this text to appear in the log to know a run has ended.
        /// </summary>
        public string Completed { get; set; } = "Completed";
        public string ExportedTo { get; set; } = "Exported to {0}";
        public string TestPassed { get; set; } = "Test: the site loaded";
        public string TestFailed { get; set; } = "Test: the site did not load";
    }
}
