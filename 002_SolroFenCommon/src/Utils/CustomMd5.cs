/*
 * Computes the MD5 digest of a byte array in one call. Calculate copies and pads the input into
 * whole 64-byte blocks. It folds each block into a four-word state over 64 steps, driven by the
 * Shifts table and the K constants, which are built once when the type loads. It then writes that
 * state out as 16 little-endian bytes. Each call keeps its own buffers; the two tables are only
 * read.
 */
using System;

namespace SolroFen.Common.Utils
{
    /// <summary>
    /// Plain MD5 (RFC 1321), the fallback Crypto.CalcMd5 uses when MD5.Create fails (for example
    /// under a FIPS-only policy). Written for the first commit, which lacks it.
    /// </summary>
    public static class CustomMd5
    {
        private static readonly int[] Shifts =
        {
            7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22, 7, 12, 17, 22,
            5,  9, 14, 20, 5,  9, 14, 20, 5,  9, 14, 20, 5,  9, 14, 20,
            4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23, 4, 11, 16, 23,
            6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21, 6, 10, 15, 21
        };

        // K[i] = floor(abs(sin(i + 1)) * 2^32), as in RFC 1321.
        private static readonly uint[] K = BuildConstants();

        public static byte[] Calculate(byte[] bytes)
        {
            if (bytes == null)
                throw new ArgumentNullException("bytes");

            // Padding: a 0x80 byte, zeros up to 56 mod 64, then the bit length (little-endian).
            int paddedLength = ((bytes.Length + 8) / 64 + 1) * 64;
            // The padded length rounds up to whole 64-byte blocks with room for the 0x80 byte and
            // the 8-byte length: 55 bytes give (63 / 64 + 1) * 64 = 64, 56 bytes give (64 / 64 +
            // 1) * 64 = 128, and an empty input gives one block.
            var message = new byte[paddedLength];
            Buffer.BlockCopy(bytes, 0, message, 0, bytes.Length);
            message[bytes.Length] = 0x80;
            // The cast to ulong comes before the multiplication, so inputs longer than 2^28 bytes
            // do not overflow int.
            ulong bitLength = (ulong) bytes.Length * 8;
            for (int i = 0; i < 8; i++)
                message[paddedLength - 8 + i] = (byte) (bitLength >> (8 * i));

            uint a0 = 0x67452301, b0 = 0xefcdab89, c0 = 0x98badcfe, d0 = 0x10325476;
            var m = new uint[16];

            for (int offset = 0; offset < paddedLength; offset += 64)
            {
                // Message words are read little-endian on any platform; on big-endian hardware the
                // bytes are assembled by hand.
                for (int i = 0; i < 16; i++)
                    m[i] = BitConverter.IsLittleEndian
                        ? BitConverter.ToUInt32(message, offset + i * 4)
                        : (uint) (message[offset + i * 4] | message[offset + i * 4 + 1] << 8 | message[offset + i * 4 + 2] << 16 | message[offset + i * 4 + 3] << 24);

                uint a = a0, b = b0, c = c0, d = d0;
                for (int i = 0; i < 64; i++)
                {
                    uint f;
                    int g;
                    // Each quarter of the 64 steps has its own mixing function and word order; for
                    // example, step 17 reads m[(5 * 17 + 1) % 16] = m[6].
                    if (i < 16)      { f = (b & c) | (~b & d); g = i; }
                    else if (i < 32) { f = (d & b) | (~d & c); g = (5 * i + 1) % 16; }
                    else if (i < 48) { f = b ^ c ^ d;          g = (3 * i + 5) % 16; }
                    else             { f = c ^ (b | ~d);       g = (7 * i) % 16; }

                    // The registers rotate one place per step, and only b takes a new value.
                    uint temp = d;
                    d = c;
                    c = b;
                    b = b + RotateLeft(a + f + K[i] + m[g], Shifts[i]);
                    a = temp;
                }

                a0 += a; b0 += b; c0 += c; d0 += d;
            }

            var digest = new byte[16];
            WriteLittleEndian(a0, digest, 0);
            WriteLittleEndian(b0, digest, 4);
            WriteLittleEndian(c0, digest, 8);
            WriteLittleEndian(d0, digest, 12);
            return digest;
        }

        private static uint RotateLeft(uint x, int n)
        {
            return (x << n) | (x >> (32 - n));
        }

        private static void WriteLittleEndian(uint value, byte[] target, int offset)
        {
            for (int i = 0; i < 4; i++)
                target[offset + i] = (byte) (value >> (8 * i));
        }

        private static uint[] BuildConstants()
        {
            var k = new uint[64];
            for (int i = 0; i < 64; i++)
                k[i] = (uint) (long) Math.Floor(Math.Abs(Math.Sin(i + 1)) * 4294967296.0);
            return k;
        }
    }
}
