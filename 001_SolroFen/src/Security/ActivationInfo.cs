/*
 * Holds an activation record: an ActivationKey, the user's first name, last name and email, a
 * version and date stamp, and an applicability verdict worked out at construction. Instances come
 * from Create, which stamps the executing assembly's version and today's date, or from FromBytes,
 * which decrypts and reads a blob written by ToBytes. Both go through the private constructor, so
 * every instance is checked. Prolong restamps the version and date, and Trace renders the fields
 * as text.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using SolroFen.Common.Security;
using System.Linq;

namespace SolroFen.Security
{
    public class ActivationInfo
    {
        public ActivationKey ActivationKey { get; private set; }
        public string UserFirstName { get; private set; }

        public string UserLastName { get; private set; }

        public string UserEmail { get; private set; }
        
        public Version VersionStamp { get; private set; }

        public DateTime DateStamp { get; private set; }

        public ActivationApplicability Applicability { get; private set; }

        /// <summary>
        /// The checks overwrite one another in order. A major mismatch sets WrongMajor, but an
        /// unsuitable hardware key returns at once with AlienUserMachineToken, and a user-info hash
        /// mismatch replaces it with WrongUserInfo. So WrongMajor survives only when both later
        /// checks pass.
        /// </summary>
        private ActivationInfo(ActivationKey activationKey, 
            string userFirstName, string userLastName, string userEmail, Version versionStamp, DateTime dateStamp)
        {
            UserFirstName = userFirstName;
            UserLastName = userLastName;
            UserEmail = userEmail;
            ActivationKey = activationKey;
            VersionStamp = versionStamp;
            DateStamp = dateStamp;

            Applicability = ActivationApplicability.Applicable;

            if (ActivationKey.Major != versionStamp.Major)
                Applicability = ActivationApplicability.WrongMajor;

            // the machine key must be suitable

            if (!ActivationKey.HardwareKey.IsSuitable())
            {
                Applicability = ActivationApplicability.AlienUserMachineToken;
                return;
            }

            // user info must have been used within signing ActivationKey

            if (!ActivationKey.UserInfoHash.SequenceEqual(ActivationKey.BuildUserInfoHash(UserFirstName, UserLastName, UserEmail)))
                Applicability = ActivationApplicability.WrongUserInfo;
        }

        public static ActivationInfo Create(ActivationKey activationKey, 
            string userFirstName, string userLastName, string userEmail)
        {
            return new ActivationInfo(activationKey, userFirstName, userLastName, userEmail,
                Assembly.GetExecutingAssembly().GetName().Version, DateTime.Today);
        }

        /// <summary>
        /// Only the stamps change here. Applicability is not recomputed, so the verdict set at
        /// construction stays as it was.
        /// </summary>
        public void Prolong()
        {
            VersionStamp = Assembly.GetExecutingAssembly().GetName().Version;
            DateStamp = DateTime.Today;
        }

        public byte[] ToBytes()
        {
            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    ActivationKey.ToStream(bw);

                    // These writes define the byte layout: the key, three length-prefixed strings,
                    // the version text and an Int64 date. FromBytes reads them in exactly this
                    // order, so both methods must change together.
                    bw.Write(UserFirstName);
                    bw.Write(UserLastName);
                    bw.Write(UserEmail);
                    bw.Write(VersionStamp.ToString());
                    // ToBinary keeps the DateTime Kind, so FromBinary restores the same value.
                    bw.Write(DateStamp.ToBinary());
                }

                // ToArray still works after the BinaryWriter has closed the MemoryStream.
                // Crypto.Decrypt in FromBytes takes the same v8bbhEQUtn5(102166) argument, so the
                // two must match.
                return Crypto.Encrypt(ms.ToArray(), YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(102166));
            }
        }

        public static ActivationInfo FromBytes(byte[] bytes)
        {
            using (var ms = new MemoryStream(Crypto.Decrypt(bytes, YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(102166))))
            using (var br = new BinaryReader(ms))
            {
                ActivationKey activationKey = ActivationKey.FromStream(br);
                string userFirstName, userLastName, userEmail;
                Version version;
                DateTime dateStamp;

                userFirstName = br.ReadString();
                userLastName = br.ReadString();
                userEmail = br.ReadString();
                // This parses the text written by Version.ToString, and malformed text throws
                // here.
                version = new Version(br.ReadString());
                dateStamp = DateTime.FromBinary(br.ReadInt64());

                return new ActivationInfo(activationKey, userFirstName, userLastName, userEmail, version, dateStamp);
            }
        }

        public string Trace()
        {
            StringBuilder sb;
              
            sb = new StringBuilder();

            sb.AppendLine(UserFirstName);
            sb.AppendLine(UserLastName);
            sb.AppendLine(UserEmail);

            sb.AppendLine(ActivationKey.Edition.ToString());

            sb.AppendFormat(
                YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(12670),
                ActivationKey.Major);
            sb.AppendLine();

            sb.AppendLine(ActivationKey.HardwareKey.ToString());

            // Each hash byte is formatted with v8bbhEQUtn5(12732) and joined with
            // v8bbhEQUtn5(12740). Aggregate without a seed throws on an empty UserInfoHash.
            sb.AppendFormat(YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(12670), ActivationKey.UserInfoHash.Select(e => e.ToString(YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(12732))).Aggregate((e, i) => e + YxqdLRlqXnbpqhdQeN.yrT0VWt3snMpUSqhDZ.v8bbhEQUtn5(12740) + i));
            sb.AppendLine();

            ActivationKey.BuildUserInfoHashTrace(UserFirstName, UserLastName, UserEmail, sb);

            return sb.ToString();
        }
    }
}
