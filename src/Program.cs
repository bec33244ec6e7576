/*
 * Holds settings with their defaults and starts the application. AppSettings stores a phone format
 * and phone-prefix filter, login fields, a save-only-with-phone switch, three min/max integer
 * pairs and a URL filter string, all as unchecked get/set properties whose defaults come from its
 * constructor. Main turns on visual styles, then builds a ScrapeForm from a local Account and a
 * new SuiteMenu and runs it as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace Obsalin
{
	public class AppSettings
	{
		private string phoneFormat;

		private string filterPhoneInitial;

		private string username;

		private string password;

		private bool isSaveOnlyHasPhone;

		/// <summary>
		/// Each Min/Max pair is stored independently; no setter checks that Max is at least Min, so
		/// a pair such as 5 and 1 is accepted as given.
		/// </summary>
		private int intervalListMin;

		private int intervalListMax;

		private int intervalNextPageMin;

		private int intervalNextPageMax;

		private int intervalDetailMin;

		private int intervalDetailMax;

		/// <summary>
		/// A single string; the class does not split or validate it.
		/// </summary>
		private string filterUrls;

		public string PhoneFormat
		{
			get
			{
				return this.phoneFormat;
			}
			set
			{
				this.phoneFormat = value;
			}
		}

		public string FilterPhoneInitial
		{
			get
			{
				return this.filterPhoneInitial;
			}
			set
			{
				this.filterPhoneInitial = value;
			}
		}

		public string Username
		{
			get
			{
				return this.username;
			}
			set
			{
				this.username = value;
			}
		}

		public string Password
		{
			get
			{
				return this.password;
			}
			set
			{
				this.password = value;
			}
		}

		public bool IsSaveOnlyHasPhone
		{
			get
			{
				return this.isSaveOnlyHasPhone;
			}
			set
			{
				this.isSaveOnlyHasPhone = value;
			}
		}

		public int IntervalListMin
		{
			get
			{
				return this.intervalListMin;
			}
			set
			{
				this.intervalListMin = value;
			}
		}

		public int IntervalListMax
		{
			get
			{
				return this.intervalListMax;
			}
			set
			{
				this.intervalListMax = value;
			}
		}

		public int IntervalNextPageMin
		{
			get
			{
				return this.intervalNextPageMin;
			}
			set
			{
				this.intervalNextPageMin = value;
			}
		}

		public int IntervalNextPageMax
		{
			get
			{
				return this.intervalNextPageMax;
			}
			set
			{
				this.intervalNextPageMax = value;
			}
		}

		public int IntervalDetailMin
		{
			get
			{
				return this.intervalDetailMin;
			}
			set
			{
				this.intervalDetailMin = value;
			}
		}

		public int IntervalDetailMax
		{
			get
			{
				return this.intervalDetailMax;
			}
			set
			{
				this.intervalDetailMax = value;
			}
		}

		public string FilterUrls
		{
			get
			{
				return this.filterUrls;
			}
			set
			{
				this.filterUrls = value;
			}
		}

		public AppSettings()
		{
			// Three string defaults come from Module1.SERT, each called with a text argument and a
			// base integer plus 4, and its return value is stored as it comes.
			this.PhoneFormat = global::Module1.SERT("", 478200180 + 4);
			this.FilterPhoneInitial = global::Module1.SERT("\uF6B2\uF6BF\uF6B3", 1753282176 + 4);
			// Login fields start empty rather than null, and saving is not limited to
			// phone-bearing records by default.
			this.Username = "";
			this.Password = "";
			this.IsSaveOnlyHasPhone = false;
			// Every interval pair defaults to the same range, 1 through 5.
			this.IntervalListMin = 1;
			this.IntervalListMax = 5;
			this.IntervalNextPageMin = 1;
			this.IntervalNextPageMax = 5;
			this.IntervalDetailMin = 1;
			this.IntervalDetailMax = 5;
			this.FilterUrls = global::Module1.SERT("", 698707563 + 4);
		}
	}

	public static class Program
	{
		/// <summary>Opens the tool as the suite's menu does: with the user's account and the menu itself.</summary>
		[STAThread]
		public static void Main()
		{
			// Visual styles must be enabled before any control is created, which is why this runs
			// before the form is constructed on the next line.
			Application.EnableVisualStyles();
			// Application.Run blocks on this STA thread, pumping messages until the form closes,
			// and then Main returns.
			Application.Run(new ScrapeForm(new Account { Code = "local", Id = 1 }, new SuiteMenu()));
		}
	}
}
