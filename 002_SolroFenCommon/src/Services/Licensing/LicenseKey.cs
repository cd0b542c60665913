/*
 * Holds a license id and a short email-derived byte array, and converts them to a checksummed
 * string and back. Save and Load set the binary field order, id then hash, that the string form
 * carries.
 */
using System.IO;
using SolroFen.Common.Utils;
using SolroFen.Common.Utils.Serialization;


namespace SolroFen.Common.Services.Licensing
{
	public class LicenseKey : IPersist
	{
		public int LicenseId { get; private set; }
		public byte[] EmailHash { get; private set; }


		public LicenseKey()
		{
		}

		public LicenseKey(int licenseId, string email)
		{
			LicenseId = licenseId;
			EmailHash = GetHash(email);
		}


		public override string ToString()
		{
			var converter = new ToChecksumedStringConverter<LicenseKey>();
			converter.ChecksumSize = 4;
			return converter.SaveToString(this);
		}

		public static LicenseKey FromString(string input)
		{
			var converter = new ToChecksumedStringConverter<LicenseKey>();
			converter.ChecksumSize = 4;
			return converter.LoadFromString(input);
		}


		public void Load(BinaryReader reader)
		{
			LicenseId = reader.ReadInt32();
			// Reads exactly four bytes, so Save and Load agree only while EmailHash holds four
			// bytes. The order must match Save.
			EmailHash = reader.ReadBytes(4);
		}

		public void Save(BinaryWriter writer)
		{
			writer.Write(LicenseId);
			writer.Write(EmailHash);
		}


		private static byte[] GetHash(string email)
		{
			return Crypto.GetBytes(email, 4);
		}
	}
}
