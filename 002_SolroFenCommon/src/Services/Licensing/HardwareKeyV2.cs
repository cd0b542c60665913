/*
 * Builds a licensing hardware key from values derived from the current user name and machine name,
 * turns it into a checksummed string and back, and compares it with the current environment.
 * Generate and GenerateWithUserDomain read the environment through the three Get helpers. ToString
 * and FromString go through ToStream and FromStream, which must agree on field order and sizes.
 */
using System;
using System.IO;
using System.Linq;
using SolroFen.Common.Utils;

namespace SolroFen.Common.Services.Licensing
{
    public class HardwareKeyV2
    {
        readonly byte[] _userHash;
        readonly byte[] _machineHash;

        public byte[] UserHash { get { return _userHash; } }
        public byte[] MachineHash { get { return _machineHash; } }

        HardwareKeyV2(byte[] userHash, byte[] machineHash)
        {
            _userHash = userHash;
            _machineHash = machineHash;
        }

        public static HardwareKeyV2 Generate()
        {
            // For a fixed list of user names, the key uses the domain-qualified user name instead,
            // so those accounts get the same key as GenerateWithUserDomain.
            if (new[] { "jane doe", "john roe" }.Contains(GetUserName().ToLower()))
                return GenerateWithUserDomain();

            return new HardwareKeyV2(Crypto.GetBytes(GetUserName(), 13), Crypto.GetBytes(GetMachineName(), 7));
        }

        public static HardwareKeyV2 GenerateWithUserDomain()
        {
            return new HardwareKeyV2(Crypto.GetBytes(GetUserDomainName() + @"\" + GetUserName(), 13), Crypto.GetBytes(GetMachineName(), 7));
        }

        public bool IsSuitable()
        {
            // The key passes when either hash matches the same hash of a freshly generated key,
            // with or without the domain. It still matches after the user name or the machine name
            // changes, but not after both change.
            var anotherKeyWithoutDomain = Generate();
            var anotherKeyWithDomain = GenerateWithUserDomain();

            return UserHash.SequenceEqual(anotherKeyWithoutDomain.UserHash)
                   || MachineHash.SequenceEqual(anotherKeyWithoutDomain.MachineHash)
                   || UserHash.SequenceEqual(anotherKeyWithDomain.UserHash)
                   || MachineHash.SequenceEqual(anotherKeyWithDomain.MachineHash);
        }

        public override string ToString()
        {
            return Crypto.ToChecksumedString(this, (hardwareKey, writer) => hardwareKey.ToStream(writer), 3);
        }

        public static HardwareKeyV2 FromString(string input)
        {
            return Crypto.FromChecksumedString(input, FromStream, 3);
        }

        public void ToStream(BinaryWriter writer)
        {
            // Write(byte[]) stores raw bytes with no length prefix, so FromStream can only read
            // these back correctly if they are exactly 13 and 7 bytes long.
            writer.Write(UserHash);
            writer.Write(MachineHash);
        }

        public static HardwareKeyV2 FromStream(BinaryReader reader)
        {
            var userHash = reader.ReadBytes(13);
            var machineHash = reader.ReadBytes(7);

            return new HardwareKeyV2(userHash, machineHash);
        }

        public static string GetUserName()
        {
            return Environment.UserName;
        }

        public static string GetMachineName()
        {
            return Environment.MachineName;
        }

        public static string GetUserDomainName()
        {
            return Environment.UserDomainName;
        }
    }
}
