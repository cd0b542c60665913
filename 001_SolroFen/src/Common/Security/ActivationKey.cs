/*
 * Models an activation key that ties a product edition and major version to a hardware key and a
 * hash of the user's name and email. Create derives that hash from normalized inputs. ToString and
 * FromString convert the key to and from checksummed text by handing the binary fields to ToStream
 * and FromStream, whose layouts must match field for field.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace SolroFen.Common.Security
{
    public class ActivationKey
    {
        /// <summary>
        /// Length of the user info hash. FromStream reads exactly this many bytes, so a hash of any
        /// other length written by ToStream would not round-trip.
        /// </summary>
        private const int KeySize = 15;

        /// <summary>
        /// Passed to both the checksummed encode and decode so the two agree on checksum length.
        /// </summary>
        private const int ChecksumSize = 6;

        public ProductEdition Edition { get; private set; }

        public int Major { get; private set; }

        public HardwareKey HardwareKey { get; private set; }

        public byte[] UserInfoHash { get; private set; }

        private ActivationKey(
            ProductEdition edition, int major, HardwareKey hardwareKey, byte[] userInfoHash)
        {
            Edition = edition;
            Major = major;
            this.HardwareKey = hardwareKey;
            UserInfoHash = userInfoHash;
        }

        public static ActivationKey Create(
            ProductEdition edition, int major, HardwareKey hardwareKey,
            string userFirstName, string userLastName, string userEmail)
        {
            var userInfoHash = BuildUserInfoHash(userFirstName, userLastName, userEmail);

            return new ActivationKey(edition, major, hardwareKey, userInfoHash);
        }

        /// <summary>
        /// Each part is trimmed and lowercased before concatenation, so " Ann ", "ANN" and "ann"
        /// give the same hash.
        /// </summary>
        public static byte[] BuildUserInfoHash(string userFirstName, string userLastName, string userEmail)
        {
            var userInfoHash = Crypto.GetBytes(Normalize(userFirstName) + Normalize(userLastName) + Normalize(userEmail), KeySize);
            return userInfoHash;
        }

        /// <summary>
        /// Computes the same hash as BuildUserInfoHash while logging the raw inputs, the steps of
        /// Crypto.GetBytesTrace and the final bytes as dash-separated hex, such as 0A-FF.
        /// </summary>
        public static byte[] BuildUserInfoHashTrace(
            string userFirstName, string userLastName, string userEmail,
            StringBuilder trace)
        {
            trace.Append("Input: ");
            trace.AppendLine(userFirstName);
            trace.Append("Input: ");
            trace.AppendLine(userLastName);
            trace.Append("Input: ");
            trace.AppendLine(userEmail);

            var userInfoHash = Crypto.GetBytesTrace(Normalize(userFirstName) + Normalize(userLastName) + Normalize(userEmail), KeySize, trace);
            trace.Append("Input: ");
            // Aggregate without a seed throws if the hash is empty.
            trace.AppendFormat("Final key: {0}", userInfoHash.Select(e => e.ToString("X2")).Aggregate((s, x) => s + "-" + x));

            trace.AppendLine();

            return userInfoHash;
        }

        public override string ToString()
        {
            return Crypto.ToChecksumedString(this, (key, writer) => key.ToStream(writer), ChecksumSize);
        }

        public static ActivationKey FromString(string input)
        {
            return Crypto.FromChecksumedString(input, FromStream, ChecksumSize);
        }

        public void ToStream(BinaryWriter writer)
        {
            writer.Write((int)Edition);
            writer.Write(Major);
            HardwareKey.ToStream(writer);
            writer.Write(UserInfoHash);
        }

        public static ActivationKey FromStream(BinaryReader reader)
        {
            ProductEdition edition;

            edition = (ProductEdition)reader.ReadInt32();
            var major = reader.ReadInt32();
            var hardwareKey = HardwareKey.FromStream(reader);
            var userInfoHash = reader.ReadBytes(KeySize);

            return new ActivationKey(edition, major, hardwareKey, userInfoHash);
        }

        /// <summary>
        /// A null argument throws from Trim.
        /// </summary>
        private static string Normalize(string s)
        {
            return s.Trim().ToLowerInvariant();
        }
    }
}
