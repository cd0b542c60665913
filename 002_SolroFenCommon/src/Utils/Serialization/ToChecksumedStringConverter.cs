namespace SolroFen.Common.Utils.Serialization
{
    /// <summary>
    /// Turns an IPersist into a Base64 string with a checksum in front (Crypto.ToChecksumedString)
    /// and back; LoadFromString throws when the checksum does not match. The checksum only
    /// detects damage: it is not a signature. Written for the first commit, which lacks it.
    /// </summary>
    public class ToChecksumedStringConverter<T> where T : IPersist, new()
    {
        public ToChecksumedStringConverter()
        {
            // Every caller that sets a size sets 4; the callers that set none get the same.
            ChecksumSize = 4;
        }

        public int ChecksumSize { get; set; }

        public string SaveToString(T value)
        {
            return Crypto.ToChecksumedString(value.ToBytes(), ChecksumSize);
        }

        public T LoadFromString(string input)
        {
            return new T().FromBytes(Crypto.FromChecksumedString(input, ChecksumSize));
        }
    }
}
