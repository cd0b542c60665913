using System;
using System.IO;
using SolroFen.Common.Utils.Serialization;

namespace SolroFen.Common.Services.Licensing
{
	/// <summary>
	/// Activation key issued by the licensing service: a checksummed record of the activation id,
	/// the hardware key it was issued for, and the registered name and e-mail. Written from its
	/// callers (LicensingApiClient; the add-in's AboutForm), since the first commit lacks it. It
	/// only reads keys; the checksum detects damage and is not a signature.
	/// </summary>
	public class ActivationKey2015 : IPersist
	{
		private const int KeyChecksumSize = 4;

		private const string OpenTag = "<ActivationKey>";

		private const string CloseTag = "</ActivationKey>";


		public int Id { get; private set; }
		public HardwareKey2015 HardwareKey { get; private set; }
		public string RegisteredToName { get; private set; }
		public string Email { get; private set; }


		public static ActivationKey2015 FromString(string input)
		{
			var converter = new ToChecksumedStringConverter<ActivationKey2015>();
			converter.ChecksumSize = KeyChecksumSize;
			return converter.LoadFromString(input);
		}

		/// <summary>
		/// Reads a key pasted by the user, with or without the surrounding ActivationKey tags.
		/// Returns null when nothing is left inside them.
		/// </summary>
		public static ActivationKey2015 Parse(string text)
		{
			string input = text.Trim();
			if (input.StartsWith(OpenTag, StringComparison.Ordinal) && input.EndsWith(CloseTag, StringComparison.Ordinal))
			{
				input = input.Substring(OpenTag.Length, input.Length - OpenTag.Length - CloseTag.Length).Trim();
			}
			return input.Length == 0 ? null : FromString(input);
		}


		public void Load(BinaryReader reader)
		{
			// Field order must match Save: id, hardware key, name, e-mail.
			Id = reader.ReadInt32();
			HardwareKey = HardwareKey2015.FromStream(reader);
			RegisteredToName = reader.ReadString();
			Email = reader.ReadString();
		}

		public void Save(BinaryWriter writer)
		{
			writer.Write(Id);
			HardwareKey.ToStream(writer);
			writer.Write(RegisteredToName);
			writer.Write(Email);
		}
	}
}
