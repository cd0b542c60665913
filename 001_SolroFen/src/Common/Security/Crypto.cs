/*
 * Turns a password into a fixed-length byte sequence with PBKDF2, using the MD5 hash of the
 * password as the salt and 1000 iterations, then uses those bytes as the Rijndael key and IV to
 * encrypt or decrypt. The same derivation also produces short checksums, which are stored in front
 * of serialized data in Base64 strings and checked again when the data is read back. The trace
 * variants repeat the derivation and append hex dumps of each step to a StringBuilder.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SolroFen.Common.Security
{
    public static class Crypto
    {
        public static byte[] Encrypt(byte[] input, string password)
        {
            return Transform(forward: true, input: input, password: password);
        }

        public static byte[] Decrypt(byte[] input, string password)
        {
            return Transform(forward: false, input: input, password: password);
        }

        /// <summary>
        /// The key and IV are both derived from the password alone, so Decrypt rebuilds exactly
        /// what Encrypt used; lengths are bits divided by 8, e.g. a 256-bit key gives 32 bytes and
        /// a 128-bit block gives 16.
        /// </summary>
        public static byte[] Transform(bool forward, byte[] input, string password)
        {
            SymmetricAlgorithm algorithm = Rijndael.Create();
            algorithm.Key = GetBytes(password, algorithm.KeySize / 8);
            algorithm.IV = GetBytes(password, algorithm.BlockSize / 8);

            using (MemoryStream output = new MemoryStream())
            {
                // Disposing the CryptoStream before ToArray is what writes the final padded block;
                // reading output inside this block would lose it.
                using (CryptoStream tStream = new CryptoStream(output, forward ? algorithm.CreateEncryptor() : algorithm.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    tStream.Write(input, 0, input.Length);
                }

                return output.ToArray();
            }
        }

        public static byte[] GetBytes(byte[] input, int size)
        {
            // Because the salt is the MD5 hash of the input itself, equal inputs and sizes always
            // give equal bytes.
            Rfc2898DeriveBytes rfc2898 = new Rfc2898DeriveBytes(input, MD5.Create().ComputeHash(input), 1000);
            return rfc2898.GetBytes(size);
        }

        public static byte[] GetBytes(string input, int size)
        {
            return GetBytes(new UTF8Encoding().GetBytes(input), size);
        }

        /// <summary>
        /// Returns the same bytes as GetBytes for the same arguments and appends hex dumps to
        /// trace; an empty input makes the seedless Aggregate throw.
        /// </summary>
        public static byte[] GetBytesTrace(byte[] input, int size, StringBuilder trace)
        {
            MD5 md5Algorithm;

            trace.AppendLine($"--> Input:Raw {input.Select(e => e.ToString("x2")).Aggregate((e, i) => e + i)}");

            md5Algorithm = MD5.Create();
            trace.AppendLine($"--> MD5 via .NET Default {md5Algorithm.GetType().Name}");

            byte[] hashBase = md5Algorithm.ComputeHash(input);
            trace.AppendLine($"--> MD5 via .NET Default {hashBase.Select(e => e.ToString("x2")).Aggregate((e, i) => e + i)}");

            byte[] levels1 = new Rfc2898DeriveBytes(input, hashBase, 1000).GetBytes(size);
            trace.AppendLine($"--> MD5 via .NET Default {levels1.Select(e => e.ToString("x2")).Aggregate((e, i) => e + i)}");

            md5Algorithm = new MD5CryptoServiceProvider();
            trace.AppendLine($"--> MD5 via CryptoService Provider {md5Algorithm.GetType().Name}");

            byte[] hashedKey = md5Algorithm.ComputeHash(input);
            trace.AppendLine($"--> MD5 via CryptoService Provider {hashedKey.Select(e => e.ToString("x2")).Aggregate((e, i) => e + i)}");

            // This result is only written to the trace; levels1 is what the method returns.
            byte[] levels2 = new Rfc2898DeriveBytes(input, hashBase, 1000).GetBytes(size);
            trace.AppendLine($"--> MD5 via CryptoService Provider {levels2.Select(e => e.ToString("x2")).Aggregate((e, i) => e + i)}");

            return levels1;
        }

        public static byte[] GetBytesTrace(string input, int size, StringBuilder trace)
        {
            byte[] data;

            trace.AppendLine($"--> {input}");
            trace.AppendLine($"--> {size}");

            data = new UTF8Encoding().GetBytes(input);
            trace.AppendLine($"--> {data.Select(e => e.ToString("x2")).Aggregate((e, i) => e + i)}");

            byte[] rslt = GetBytesTrace(data, size, trace);
            trace.AppendLine($"--> {rslt.Select(e => e.ToString("x2")).Aggregate((e, i) => e + i)}");

            return rslt;
        }

        /// <summary>
        /// The result is Base64 of checksum then data: 10 data bytes with the default 4-byte
        /// checksum give 14 bytes, which is 20 Base64 characters.
        /// </summary>
        public static string ToChecksumedString<T>(T input, Func<T, byte[]> storeToBytes, int checksumSize = 4)
        {
            byte[] data    = storeToBytes(input);
            byte[] chksum  = GetBytes(data, checksumSize);
            byte[] combine = chksum.Concat(data).ToArray();

            return Convert.ToBase64String(combine);
        }

        public static T FromChecksumedString<T>(string input, Func<byte[], T> createFromBytes, int checksumSize = 4)
        {
            // Input that is not valid Base64 makes this throw before any checksum check.
            byte[] combined = Convert.FromBase64String(input);

            byte[] chksum = combined.Take(checksumSize).ToArray();
            byte[] data = combined.Skip(checksumSize).ToArray();

            // The checksum is derived from the data bytes again and compared byte by byte, so any
            // changed byte in data or checksum throws here.
            if (!chksum.SequenceEqual(GetBytes(data, checksumSize)))
            {
                throw new Exception("Corrupted file. Checksum does not match");
            }

            return createFromBytes(data);
        }

        public static string ToChecksumedString<T>(T input, Action<T, BinaryWriter> toStream, int checksumSize)
        {
            return ToChecksumedString(input, t =>
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    // Disposing the writer flushes it before the bytes are copied; ToArray still
                    // works on the MemoryStream after that closes it.
                    using (BinaryWriter bw = new BinaryWriter(ms))
                    {
                        toStream(t, bw);
                    }

                    return ms.ToArray();
                }
            }, checksumSize);
        }

        public static T FromChecksumedString<T>(string input, Func<BinaryReader, T> fromStream, int checksumSize)
        {
            return FromChecksumedString(input, bytes =>
            {
                using(MemoryStream ms = new MemoryStream(bytes))
                {
                    // The reader wraps only the data bytes left after the checksum has been
                    // checked and removed.
                    using(BinaryReader br = new BinaryReader(ms))
                    {
                        return fromStream(br);
                    }
                }
            }, checksumSize);
        }
    }
}
