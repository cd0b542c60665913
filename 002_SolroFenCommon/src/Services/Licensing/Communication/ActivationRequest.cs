/*
 * Carries a user system ticket, an optional license key and three contact strings, and moves them
 * through a binary stream via IPersist. Load reads fields in the order Save writes them: ticket,
 * presence flag, key when the flag is true, then email, first name and last name.
 */
using System.IO;
using SolroFen.Common.Services.Licensing;
using SolroFen.Common.Utils.Serialization;

namespace SolroFen.Common.Services.Licensing.Communication
{
	public class ActivationRequest : IPersist
	{
		#region Fields (5)

		private UserSystemTicket _userSystemTicket;
		private LicenseKey _licenseKey;
		private string _email;
		private string _firstName;
		private string _lastName;

		#endregion Fields

		#region Properties (5)

		public UserSystemTicket UserSystemTicket
		{
			get { return _userSystemTicket; }
			set { _userSystemTicket = value; }
		}

		public LicenseKey LicenseKey
		{
			get { return _licenseKey; }
			set { _licenseKey = value; }
		}

		public string Email
		{
			get { return _email; }
			set { _email = value; }
		}

		public string FirstName
		{
			get { return _firstName; }
			set { _firstName = value; }
		}

		public string LastName
		{
			get { return _lastName; }
			set { _lastName = value; }
		}

		#endregion

		#region IPersist Members (2)

		// Public Methods (2) 

		/// <summary>
		/// Load state from input stream
		/// </summary>
		/// <param name="reader">Input stream</param>
		public void Load(BinaryReader reader)
		{
			UserSystemTicket = UserSystemTicket.FromStream(reader);
			// On a false flag LicenseKey is not assigned, so a reused instance keeps whatever key
			// it already held.
			if (reader.ReadBoolean())
			{
				this.LicenseKey = new LicenseKey();
				this.LicenseKey.Load(reader);
			}
			Email = reader.ReadString();
			FirstName = reader.ReadString();
			LastName = reader.ReadString();
		}

		/// <summary>
		/// Save state to output stream
		/// </summary>
		/// <param name="writer">Output stream</param>
		public void Save(BinaryWriter writer)
		{
			this.UserSystemTicket.ToStream(writer);
			// The flag tells Load whether key data follows.
			writer.Write(this.LicenseKey != null);
			if (this.LicenseKey != null)
				this.LicenseKey.Save(writer);
			// BinaryWriter throws on a null string, so all three strings must be set before
			// saving.
			writer.Write(Email);
			writer.Write(FirstName);
			writer.Write(LastName);
		}

		#endregion
	}
}
