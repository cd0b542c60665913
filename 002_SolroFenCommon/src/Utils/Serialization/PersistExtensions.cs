using System.IO;

namespace SolroFen.Common.Utils.Serialization
{
    /// <summary>
    /// Byte-array form of an IPersist, through its own Save and Load (used by HexConverter and
    /// ToChecksumedStringConverter). Written for the first commit, which lacks it.
    /// </summary>
    public static class PersistExtensions
    {
        public static byte[] ToBytes<T>(this T value) where T : IPersist
        {
            using (var stream = new MemoryStream())
            {
                using (var writer = new BinaryWriter(stream))
                {
                    value.Save(writer);
                }

                return stream.ToArray();
            }
        }

        /// <summary>
        /// Loads value from bytes and returns it.
        /// </summary>
        public static T FromBytes<T>(this T value, byte[] bytes) where T : IPersist
        {
            using (var stream = new MemoryStream(bytes))
            using (var reader = new BinaryReader(stream))
            {
                value.Load(reader);
            }

            return value;
        }
    }
}
