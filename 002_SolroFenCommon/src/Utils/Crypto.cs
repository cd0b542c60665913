/*
 * Provides password-based symmetric encryption, deterministic key derivation, checksum framing of
 * byte payloads, repeating-key XOR and MD5 hashing. Transform derives the Rijndael key and IV from
 * the password through GetBytes, which runs PBKDF2 salted with the MD5 of its own input, so equal
 * passwords always give equal keys and IVs. The checksum helpers prepend a checksumSize-byte value
 * derived by the same GetBytes from the payload and verify it when unpacking, throwing on
 * mismatch. String variants add Base64, and the generic overloads add BinaryWriter or BinaryReader
 * serialization around the same core.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SolroFen.Common.Utils
{
    public static class Crypto
    {
        public static byte[] Encrypt(byte[] input, string password)
        {
            return Transform(true, input, password);
        }

        public static byte[] Decrypt(byte[] input, string password)
        {
            return Transform(false, input, password);
        }

        /// <summary>
        /// Encrypts when forward is true and decrypts otherwise; sizes come from the algorithm's
        /// bit counts, so a 256-bit key asks GetBytes for 32 bytes.
        /// </summary>
        public static byte[] Transform(bool forward, byte[] input, string password)
        {
            using (var c = Rijndael.Create())
            {
                c.Key =  GetBytes(password, c.KeySize / 8);
                c.IV  =  GetBytes(password, c.BlockSize / 8);

                using (var i = new MemoryStream())
                {
                    // Leaving this using block disposes the CryptoStream, which writes the final
                    // padded block; MemoryStream.ToArray still works after the stream is closed.
                    using (var o = new CryptoStream(i, forward ? c.CreateEncryptor() : c.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        o.Write(input, 0, input.Length);
                    }

                    return i.ToArray();
                }
            }
        }

        /// <summary>
        /// The salt is the MD5 hash of the input itself, so the output depends only on input and
        /// size; MD5's 16 bytes meet PBKDF2's minimum salt length.
        /// </summary>
        public static byte[] GetBytes(byte[] input, int size)
        {
            return new Rfc2898DeriveBytes(input, CalcMd5(input), 1000).GetBytes(size);
        }

        public static byte[] GetBytes(this string input, int size)
        {
            return GetBytes(new UTF8Encoding().GetBytes(input), size);
        }

        public static string ToChecksumedString<T>(T input, Func<T, byte[]> storeToBytes, int checksumSize)
        {
            return ToChecksumedString(storeToBytes(input), checksumSize);
        }

        public static T FromChecksumedString<T>(string input, Func<byte[], T> createFromBytes, int checksumSize)
        {
            return createFromBytes(FromChecksumedString(input, checksumSize));
        }

        public static string ToChecksumedString<T>(this T input, Action<T, BinaryWriter> toStream, int checksumSize)
        {
            // Serializes the value through a BinaryWriter into memory, then checksums and
            // Base64-encodes the resulting bytes.
            return ToChecksumedString(input, it =>
                    {
                        using (var stream = new MemoryStream())
                        {
                            using (var writer = new BinaryWriter(stream))
                            {
                                toStream(it, writer);
                            }

                            return stream.ToArray();
                        }
                    },
                    checksumSize);
        }

        public static T FromChecksumedString<T>(this string input, Func<BinaryReader, T> fromStream, int checksumSize)
        {
            // Verification runs before fromStream sees any bytes, so a corrupted string throws
            // before deserialization.
            return FromChecksumedString(input, bytes =>
                    {
                        using (var stream = new MemoryStream(bytes))
                        using (var reader = new BinaryReader(stream))
                        {
                            return fromStream(reader);
                        }
                    },
                    checksumSize);
        }

        public static string ToChecksumedString(byte[] bytes, int checksumSize)
        {
            // Layout is checksum followed by payload: with checksumSize 4 and 10 payload bytes, 14
            // bytes are Base64-encoded.
            return Convert.ToBase64String(GetBytes(bytes, checksumSize).Concat(bytes).ToArray());
        }

        public static byte[] FromChecksumedString(string input, int checksumSize)
        {
            var checksummedBytes = Convert.FromBase64String(input);

            // Input shorter than checksumSize yields a short checksum that cannot match the
            // derived one, so it throws below.
            var checksum = checksummedBytes.Take(checksumSize).ToArray();
            var bytes    = checksummedBytes.Skip(checksumSize).ToArray();

            if (!checksum.SequenceEqual(GetBytes(bytes, checksumSize)))
                throw new Exception("Provided input is corrupted");

            return bytes;
        }

        public static byte[] ToChecksummed(byte[] bytes, int checksumSize)
        {
            return GetBytes(bytes, checksumSize).Concat(bytes).ToArray();
        }

        /// <summary>
        /// Byte-array counterpart of FromChecksumedString without Base64; same layout and same
        /// corruption check.
        /// </summary>
        public static byte[] FromChecksummed(byte[] checksummedBytes, int checksumSize)
        {
            var checksum = checksummedBytes.Take(checksumSize).ToArray();
            var bytes    = checksummedBytes.Skip(checksumSize).ToArray();

            if (!checksum.SequenceEqual(GetBytes(bytes, checksumSize)))
                throw new Exception("Provided input is corrupted");

            return bytes;
        }

        public static byte[] Xor(byte[] input, byte[] secret)
        {
            // The secret repeats cyclically: with a 3-byte secret, input byte 4 is XORed with
            // secret[1]. Applying Xor twice with the same secret restores the input.
            return input.Select((it, i) => (byte) (it ^ secret[i % secret.Length])).ToArray();
        }

        public static byte[] Xor(byte[] input, string secret)
        {
            return Xor(input, Encoding.UTF8.GetBytes(secret));
        }

        public static byte[] GetMd5Checksum(string filePath)
        {
            // The file is hashed as a stream rather than read whole into memory.
            using (var md5    = MD5.Create())
            using (var stream = File.OpenRead(filePath))
            {
                return md5.ComputeHash(stream);
            }
        }

        public static byte[] CalcMd5(string input, Encoding encoding = null)
        {
            return CalcMd5((encoding ?? Encoding.UTF8).GetBytes(input));
        }

        /// <summary>
        /// Any exception from the platform MD5 falls through to CustomMd5.Calculate.
        /// </summary>
        public static byte[] CalcMd5(byte[] bytes)
        {
            try
            {
                using (var md5 = MD5.Create())
                {
                    return md5.ComputeHash(bytes);
                }
            }
            catch
            {
                return CustomMd5.Calculate(bytes);
            }
        }
    }
}
