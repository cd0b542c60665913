/*
 * Captures this machine's hardware key and SSMS version, and converts them to a checksummed string
 * and back through Crypto with checksum size 4. ToStream and FromStream define the binary layout
 * that both directions share.
 */
using System.IO;
using SolroFen.Common.Services.Ssms;
using SolroFen.Common.Utils;


namespace SolroFen.Common.Services.Licensing
{
	public class UserSystemTicket
	{
		public HardwareKey2015 HardwareKey { get; private set; }
		public SsmsVersion SsmsVersion { get; private set; }

		
		private UserSystemTicket(HardwareKey2015 hardwareKey, SsmsVersion ssmsVersion)
		{
			HardwareKey = hardwareKey;
			SsmsVersion = ssmsVersion;
		}


		public static UserSystemTicket Generate()
		{
			return new UserSystemTicket(HardwareKey2015.Generate(), SsmsService.GetVersion());
		}


		public override string ToString()
		{
			return Crypto.ToChecksumedString(this, (it, writer) => it.ToStream(writer), 4);
		}

		/// <summary>
		/// Lets a ticket be used directly where a string is expected. A null ticket throws
		/// NullReferenceException here.
		/// </summary>
		public static implicit operator string(UserSystemTicket value)
		{
			return value.ToString();
		}

		public static UserSystemTicket FromString(string input)
		{
			return Crypto.FromChecksumedString(input, FromStream, 4);
		}


		public void ToStream(BinaryWriter writer)
		{
			HardwareKey.ToStream(writer);
			// The version is written as one byte after the hardware key, so FromStream must read
			// the same width in the same order.
			writer.Write((byte)SsmsVersion);
		}

		public static UserSystemTicket FromStream(BinaryReader reader)
		{
			var hardwareKey = HardwareKey2015.FromStream(reader);
			var ssmsVersion = (SsmsVersion)reader.ReadByte();

			return new UserSystemTicket(hardwareKey, ssmsVersion);
		}
	}
}
