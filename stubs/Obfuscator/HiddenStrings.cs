// Stand-in for the obfuscator's string tables, which the first commit lacks. The real tables hide the
// product's own strings; this stand-in decodes nothing and returns a placeholder made from the argument.
namespace YxqdLRlqXnbpqhdQeN
{
    internal static class yrT0VWt3snMpUSqhDZ
    {
        internal static string v8bbhEQUtn5(int id)
        {
            return "#" + id;
        }
    }
}

namespace TvuJTn1lOliRmB13sq
{
    internal static class swaOlMX9j2hE9qv5kK
    {
        internal static string OcjH1LwbVng(int id)
        {
            return "#" + id;
        }
    }
}

namespace plSWX11tDssEN3Z9nX
{
    internal static class BgUuQ6yxdlHgajZSRV
    {
        internal static object G2Vlo2tDfvS(int id)
        {
            return "#" + id;
        }
    }
}

namespace SolroFen.Ssms.Parsing
{
    /// <summary>The string table the parsing classes read their hidden names and formats from (Resources.B).</summary>
    internal static class Resources
    {
        internal static string B(string id)
        {
            return "#" + id;
        }
    }
}
