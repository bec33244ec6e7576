/*
 * Plain data holders for one user record: OlxUser wraps a single OlxUserData under its data
 * property, and OlxUserData exposes each private field through a get/set property with no checks
 * or conversion. Values pass through unchanged, including null strings and arrays. The lower-case,
 * underscored property names form the public shape that a name-based serializer binds to, so
 * renaming one changes that shape even though the private field names can change freely.
 */
namespace Obsalin
{
	public class OlxUser
	{
		/// <summary>
		/// Null until something assigns it; nothing in this class creates it.
		/// </summary>
		private OlxUserData userData;

		public OlxUserData data
		{
			get
			{
				return this.userData;
			}
			set
			{
				this.userData = value;
			}
		}
	}

	public class OlxUserData
	{
		private string aboutText;

		private bool isAnonymous;

		private bool hasPhone;

		/// <summary>
		/// Defaults to 0 when never set, so 0 cannot tell an unset id from a real one.
		/// </summary>
		private int userId;

		/// <summary>
		/// The same array reference is stored and returned, so callers share it, and it stays null
		/// when unassigned.
		/// </summary>
		private OlxUserImages[] userImages;

		private bool isBanned;

		private bool isBusiness;

		private bool isPhoneVisible;

		private string language;

		/// <summary>
		/// Typed as object, so any value is accepted and readers must check its runtime type before
		/// use.
		/// </summary>
		private object userLocations;

		private string userName;

		private bool isNameProvided;

		/// <summary>
		/// Kept apart from has_phone and is_phone_visible; the class does nothing to keep the
		/// string and the flags consistent.
		/// </summary>
		private string phoneNumber;

		private OlxShowroomAddress showroomAddress;

		private string verificationStatus;

		public string about
		{
			get
			{
				return this.aboutText;
			}
			set
			{
				this.aboutText = value;
			}
		}

		public bool anonymous
		{
			get
			{
				return this.isAnonymous;
			}
			set
			{
				this.isAnonymous = value;
			}
		}

		public bool has_phone
		{
			get
			{
				return this.hasPhone;
			}
			set
			{
				this.hasPhone = value;
			}
		}

		public int id
		{
			get
			{
				return this.userId;
			}
			set
			{
				this.userId = value;
			}
		}

		public OlxUserImages[] images
		{
			get
			{
				return this.userImages;
			}
			set
			{
				this.userImages = value;
			}
		}

		public bool is_banned
		{
			get
			{
				return this.isBanned;
			}
			set
			{
				this.isBanned = value;
			}
		}

		public bool is_business
		{
			get
			{
				return this.isBusiness;
			}
			set
			{
				this.isBusiness = value;
			}
		}

		public bool is_phone_visible
		{
			get
			{
				return this.isPhoneVisible;
			}
			set
			{
				this.isPhoneVisible = value;
			}
		}

		public string lang
		{
			get
			{
				return this.language;
			}
			set
			{
				this.language = value;
			}
		}

		public object locations
		{
			get
			{
				return this.userLocations;
			}
			set
			{
				this.userLocations = value;
			}
		}

		public string name
		{
			get
			{
				return this.userName;
			}
			set
			{
				this.userName = value;
			}
		}

		public bool name_provided
		{
			get
			{
				return this.isNameProvided;
			}
			set
			{
				this.isNameProvided = value;
			}
		}

		public string phone
		{
			get
			{
				return this.phoneNumber;
			}
			set
			{
				this.phoneNumber = value;
			}
		}

		public OlxShowroomAddress showroom_address
		{
			get
			{
				return this.showroomAddress;
			}
			set
			{
				this.showroomAddress = value;
			}
		}

		public string verification_status
		{
			get
			{
				return this.verificationStatus;
			}
			set
			{
				this.verificationStatus = value;
			}
		}
	}
}
