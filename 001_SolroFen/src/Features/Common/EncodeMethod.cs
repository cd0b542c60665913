/*
 * Encoding choices; None is zero and the default, and five named encodings follow.
 */
namespace SolroFen.Features.Common
{
    public enum EncodeMethod
    {
        None,
        SqlEncode,
        HtmlEncode,
        UrlEncode,
        XmlEncode,
        JavaScriptStringEncode
    }
}
