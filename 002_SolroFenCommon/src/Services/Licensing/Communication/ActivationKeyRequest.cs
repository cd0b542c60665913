/*
 * Carries an activation id and converts it to and from a text token. Save and Load define the
 * binary form, and FromToken and ToToken pass that form through a checksummed string converter.
 */
using SolroFen.Common.Utils;
using SolroFen.Common.Utils.Serialization;
using System.IO;

namespace SolroFen.Common.Services.Licensing.Communication
{
	public class ActivationKeyRequest : IPersist
	{
		private int activationId;

		public int ActivationId
		{
			get
			{
				return this.activationId;
			}
			set
			{
				this.activationId = value;
			}
		}

		public static ActivationKeyRequest FromToken(string token)
		{
			ToChecksumedStringConverter<ActivationKeyRequest> toChecksumedStringConverter = new ToChecksumedStringConverter<ActivationKeyRequest>();
			// Both directions must use the same checksum size of 4, or tokens made by ToToken will
			// not load in FromToken.
			toChecksumedStringConverter.ChecksumSize = 4;
			return toChecksumedStringConverter.LoadFromString(token);
		}

		public string ToToken()
		{
			ToChecksumedStringConverter<ActivationKeyRequest> toChecksumedStringConverter = new ToChecksumedStringConverter<ActivationKeyRequest>();
			toChecksumedStringConverter.ChecksumSize = 4;
			return toChecksumedStringConverter.SaveToString(this);
		}

		public void Load(BinaryReader reader)
		{
			this.ActivationId = reader.ReadInt32();
		}

		public void Save(BinaryWriter writer)
		{
			writer.Write(this.ActivationId);
		}
	}
}
