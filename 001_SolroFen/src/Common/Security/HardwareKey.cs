/*
 * Builds a machine-binding key from the current user name and machine name, turns each into
 * fixed-length byte arrays through Crypto.GetBytes, and checks later whether a stored key still
 * fits the running environment. Keys are turned into text with ToString and read back with
 * FromString. Both go through the raw byte layout written by ToStream and read by FromStream.
 * Trace dumps the same bytes in hex and Base64 for diagnostics.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Reflection;
namespace SolroFen.Common.Security {
    public class HardwareKey {
        public byte[] UserHash { get; private set; }
        public byte[] MachineHash { get; private set; }
        private HardwareKey(byte[] userHash, byte[] machineHash) {
            UserHash = userHash;
            MachineHash = machineHash;
        }
        /// <summary>
        /// When the lower-cased user name is one of the two listed strings, the key uses the
        /// domain-qualified user name instead of the plain user name.
        /// </summary>
        public static HardwareKey Generate() {
            string[] domains = { "ecommdev.net", "desktop" };
            if (domains.Contains(GetUserName().ToLower()))
            {
                return HardwareKey.GenerateWithUserDomain();
            }
            return new HardwareKey(Crypto.GetBytes(GetUserName(), 13), Crypto.GetBytes(GetMachineName(), 7));
        }
        public static HardwareKey GenerateWithUserDomain() {
            return new HardwareKey(Crypto.GetBytes(GetUserDomainName() + @"\" + GetUserName(), 13), Crypto.GetBytes(GetMachineName(), 7));
        }
        /// <summary>
        /// A key fits if its user bytes or its machine bytes match a fresh key of either variant.
        /// So a renamed machine with the same user still passes, and so does a logged-in user whose
        /// key was made with the other variant.
        /// </summary>
        public bool IsSuitable() {
            HardwareKey k1 = HardwareKey.Generate();
            HardwareKey k2 = HardwareKey.GenerateWithUserDomain();
            bool r1 = UserHash.SequenceEqual(k1.UserHash) || MachineHash.SequenceEqual(k1.MachineHash);
            bool r2 = UserHash.SequenceEqual(k2.UserHash) || MachineHash.SequenceEqual(k2.MachineHash);
            return r1 || r2;
        }
        public override string ToString() {
            // The third argument 3 must match the one in FromString, or the round trip breaks.
            return Crypto.ToChecksumedString<HardwareKey>(this, (key, writer) => key.ToStream(writer), 3);
        }
        public static HardwareKey FromString(string input) {
            return Crypto.FromChecksumedString<HardwareKey>(input, reader => HardwareKey.FromStream(reader), 3);
        }

        /// <summary>
        /// BinaryWriter writes byte arrays without a length prefix, so FromStream reads back
        /// correctly only if the arrays hold exactly 13 and 7 bytes.
        /// </summary>
        public void ToStream(BinaryWriter writer) {
            writer.Write(UserHash);
            writer.Write(MachineHash);
        }
        public static HardwareKey FromStream(BinaryReader reader) {
            byte[] userHash = reader.ReadBytes(13);
            byte[] machineHash = reader.ReadBytes(7);
            return new HardwareKey(userHash, machineHash);
        }
        public string Trace() {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Hardware key:");
            sb.AppendFormat("User: {0}, Machine: {1}, Domain: {2}", GetUserDomainName(), GetMachineName(), GetUserName());
            sb.AppendLine();
            byte[] keyBytes;
            using(MemoryStream ms = new MemoryStream()) {
                // The writer's using ends first, so its output is flushed before ms.ToArray copies
                // it.
                using(BinaryWriter writer = new BinaryWriter(ms)) {
                    this.ToStream(writer);
                }
                keyBytes = ms.ToArray();
            }
            byte[] hash = Crypto.GetBytes(keyBytes, 3);
            sb.AppendFormat("{0}", string.Join(string.Empty, hash.Concat(UserHash).Concat(MachineHash).Select(b => b.ToString("x2"))));
            sb.AppendLine();
            // This is the 3-byte value from Crypto.GetBytes followed by the serialized key, shown
            // in both hex and Base64.
            byte[] full = hash.Concat(keyBytes).ToArray();
            sb.AppendFormat("{0}", string.Join(string.Empty, full.Select(b => b.ToString("x2"))));
            sb.AppendLine();
            sb.AppendFormat("{0}", Convert.ToBase64String(full));
            sb.AppendLine();
            Assembly cryptoAssembly = typeof(Rfc2898DeriveBytes).Assembly;
            var version = ((AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(cryptoAssembly, typeof(AssemblyFileVersionAttribute))).Version;
            sb.AppendFormat("{0}", version);
            sb.AppendLine();
            return sb.ToString();
        }
        
        public static string GetUserName() {
            return Environment.UserName;
        }

        public static string GetMachineName() {
            return Environment.MachineName;
        }

        public static string GetUserDomainName() {
            return Environment.UserDomainName;
        }
    }
}
