/*
 * Turns an IPersist value into uppercase hex text and back; bytes pass through the optional Encode
 * hook before formatting and through Decode after parsing, so the two hooks must undo each other.
 */
using System;
using System.Linq;

namespace SolroFen.Common.Utils.Serialization
{
    public class HexConverter<T> where T: IPersist, new()
    {
        public Func<byte[], byte[]> Encode { get; set; }

        public Func<byte[], byte[]> Decode { get; set; }

        public string ToString(T value)
        {
            byte[] bytes = value.ToBytes();
            if (Encode != null)
            {
                bytes = Encode(bytes);
            }
            // "X2" writes two digits per byte, so 0x0A becomes "0A".
            return string.Concat(Array.ConvertAll(bytes, it => it.ToString("X2")));
        }

        public T FromString(string input)
        {
            // Integer division drops an odd trailing character: "0A1" yields one byte.
            byte[] bytes = Enumerable.Range(0, input.Length / 2)
                                     .Select(it => Convert.ToByte(input.Substring(2 * it, 2), 16))
                                     .ToArray();
            if (Decode != null)
            {
                bytes = Decode(bytes);
            }
            var value = new T(); value.FromBytes(bytes);
            return value;
        }
    }
}
