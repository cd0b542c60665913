/*
 * Builds a machine-binding key from the current user name, user domain and machine name, each
 * turned into a short fixed-length byte array. Later it checks whether the running environment
 * still matches that key. Generate reads the three names, lowercases them and stores their byte
 * arrays, and IsSuitable reads the names again and compares them through the Is*Suitable methods.
 * ToStream and FromStream give the binary layout, which ToString and FromString wrap as a
 * checksummed string.
 */
using System;
using System.Linq;
using System.IO;
using SolroFen.Common.Utils;
using System.Security.Principal;

namespace SolroFen.Common.Services.Licensing
{
	public class HardwareKey2015
	{
		private readonly byte[] userHash;

		private readonly byte[] userDomainHash;

		private readonly byte[] machineHash;

		public byte[] UserHash
		{
			get
			{
				return this.userHash;
			}
		}

		public byte[] UserDomainHash
		{
			get
			{
				return this.userDomainHash;
			}
		}

		public byte[] MachineHash
		{
			get
			{
				return this.machineHash;
			}
		}

		private HardwareKey2015(byte[] userHash, byte[] userDomainHash, byte[] machineHash)
		{
			this.userHash = userHash;
			this.userDomainHash = userDomainHash;
			this.machineHash = machineHash;
		}

		public static HardwareKey2015 Generate()
		{
			// Names are lowercased before conversion, so the Is*Suitable checks also try the
			// lowercased form and match whatever the current casing is.
			return new HardwareKey2015(HashUserName(GetUserName().ToLowerInvariant()), HashUserDomainName(GetUserDomainName().ToLowerInvariant()), HashMachineName(GetMachineName().ToLowerInvariant()));
		}

		public bool IsSuitable(bool strong)
		{
			string userName = GetUserName();
			string userDomainName = GetUserDomainName();
			string machineName = GetMachineName();
			string[] array = new string[]
			{
				"0",
				"4"
			};
			// For user names in this list the user name alone is not enough, and the domain must
			// match as well.
			bool userSuitable = IsUserSuitable(userName) && (!array.Contains(userName.ToLowerInvariant()) || IsUserDomainSuitable(userDomainName));
			bool machineSuitable = IsMachineSuitable(machineName);
			if (strong)
			{
				// Strong mode needs both the user and the machine to match. Otherwise either one
				// is enough, so a key still passes after only the machine name or only the user
				// changes.
				return userSuitable & machineSuitable;
			}
			return userSuitable | machineSuitable;
		}

		public bool IsUserSuitable(string userName)
		{
			return this.UserHash.SequenceEqual(HashUserName(userName)) || this.UserHash.SequenceEqual(HashUserName(userName.ToLowerInvariant()));
		}

		public bool IsUserDomainSuitable(string userDomainName)
		{
			return this.UserDomainHash.SequenceEqual(HashUserDomainName(userDomainName)) || this.UserDomainHash.SequenceEqual(HashUserDomainName(userDomainName.ToLowerInvariant()));
		}

		public bool IsMachineSuitable(string machineName)
		{
			return this.MachineHash.SequenceEqual(HashMachineName(machineName)) || this.MachineHash.SequenceEqual(HashMachineName(machineName.ToLowerInvariant()));
		}

		public override string ToString()
		{
			return this.ToChecksumedString(delegate(HardwareKey2015 it, BinaryWriter writer)
			{
				it.ToStream(writer);
			}, 4);
		}

		public static implicit operator string(HardwareKey2015 value)
		{
			return value.ToString();
		}

		public static HardwareKey2015 FromString(string input)
		{
			return input.FromChecksumedString(new Func<BinaryReader, HardwareKey2015>(HardwareKey2015.FromStream), 4);
		}

		public void ToStream(BinaryWriter writer)
		{
			// Arrays are written with no length prefix, so FromStream relies on fixed sizes of 7,
			// 5 and 5 bytes in this order. The hash helpers below use the same counts.
			writer.Write(this.UserHash);
			writer.Write(this.UserDomainHash);
			writer.Write(this.MachineHash);
		}

		public static HardwareKey2015 FromStream(BinaryReader reader)
		{
			byte[] userHash = reader.ReadBytes(7);
			byte[] userDomainHash = reader.ReadBytes(5);
			byte[] machineHash = reader.ReadBytes(5);
			return new HardwareKey2015(userHash, userDomainHash, machineHash);
		}

		public static string GetUserName()
		{
			// A Microsoft account email takes precedence when one is found. Null (no matching
			// group) or empty (a failure) falls back to the local login name.
			string microsoftAccountEmail = HardwareKey2015.GetMicrosoftAccountEmail();
			if (string.IsNullOrEmpty(microsoftAccountEmail))
			{
				return HardwareKey2015.GetWindowsLoginName();
			}
			return microsoftAccountEmail;
		}

		public static string GetWindowsLoginName()
		{
			return Environment.UserName;
		}

		public static string GetMicrosoftAccountEmail()
		{
			try
			{
				IdentityReferenceCollection groups = WindowsIdentity.GetCurrent().Groups;
				if (groups == null)
				{
					return null;
				}
				string text = groups.Select(delegate(IdentityReference it)
				{
					// Translate can throw for a SID that does not map to an account, and the catch
					// then returns an empty string for the whole lookup.
					return new SecurityIdentifier(it.Value).Translate(typeof(NTAccount)).Value;
				}).FirstOrDefault(it => it.StartsWith("MicrosoftAccount\\"));
				if (text == null)
				{
					return null;
				}
				return text.Substring("MicrosoftAccount\\".Length);
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		public static string GetUserDomainName()
		{
			try
			{
				return Environment.UserDomainName;
			}
			catch (Exception)
			{
				// If the domain name cannot be read, the machine name stands in for it, so the
				// domain check still has a value to compare.
				return GetMachineName();
			}
		}

		public static string GetMachineName()
		{
			return Environment.MachineName;
		}

		private static byte[] HashUserName(string userName)
		{
			return userName.GetBytes(7);
		}

		private static byte[] HashUserDomainName(string userDomainName)
		{
			return userDomainName.GetBytes(5);
		}

		private static byte[] HashMachineName(string machineName)
		{
			return machineName.GetBytes(5);
		}
	}
}
