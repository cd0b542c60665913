/*
 * Escapes a scripted value in the way the chosen method names. A method not listed returns the
 * text unchanged.
 */
using System.Net;
using System.Security;

namespace SolroFen.Features.Common
{
    /// <summary>
    /// The post-processing of a scripted value.
    /// </summary>
    public static class EncodeAlgorithms
    {
        public static string Encode(EncodeMethod method, string text)
        {
            switch (method)
            {
                case EncodeMethod.SqlEncode:
                    // Each single quote is doubled so the text can sit in a T-SQL string literal:
                    // it's becomes it''s.
                    return text.Replace("'", "''");
                case EncodeMethod.HtmlEncode:
                    return WebUtility.HtmlEncode(text);
                case EncodeMethod.UrlEncode:
                    return WebUtility.UrlEncode(text);
                case EncodeMethod.XmlEncode:
                    return SecurityElement.Escape(text);
                case EncodeMethod.JavaScriptStringEncode:
                    // Backslashes are escaped first, so the backslashes added before quotes and
                    // control characters are not doubled again.
                    return text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'")
                        .Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");
                default:
                    return text;
            }
        }
    }
}
