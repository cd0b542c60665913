using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SolroFen.Features.Common.DataFormatters;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.GridScripting
{
#pragma warning disable 618
    /// <summary>
    /// A template of the results grid scripter: GridCopyTemplate, with a formatter for nchar and
    /// nvarchar values of their own and the template parameters its texts hold.
    /// </summary>
    public class GridScripterTemplate : GridCopyTemplate
#pragma warning restore 618
    {
        public GridScripterTemplate()
        {
            NStringFormatter = new DataFormatterBase();
        }

        [Description("Formatter for nchar and nvarchar values")]
        [Category("Data Formatters")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("NString Formatter")]
        public DataFormatterBase NStringFormatter { get; set; }

        /// <summary>
        /// The SSMS template parameters (&lt;name, type, value&gt;) of the texts the scripter fills
        /// them in (not the separators), each name once, in the order they first appear.
        /// </summary>
        public IEnumerable<Parameter> GetParameters()
        {
            return new[] { Document, Selection, Header, Row, ColumnName, Value }
                .SelectMany(Parameter.Find)
                .GroupBy(it => it.Name)
                .Select(it => it.First())
                .ToList();
        }
    }
}
