// Stand-in for the suite's menu window, the host program that opens each tool with the user's
// account: it only writes its tips and tracked events to the console.
using System;

namespace Obsalin
{
    public class SuiteMenu
    {
        public void ShowInfoTipSuccess(Account account, string text) => Console.WriteLine("tip: " + text);

        public void TrackEvent(Account account, string value) => Console.WriteLine("event: " + value);
    }
}
