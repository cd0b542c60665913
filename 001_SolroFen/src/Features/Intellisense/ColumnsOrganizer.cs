/*
 * Plain view-model classes for arranging query columns: one wraps a parsed column with an alias
 * and a selection flag, one wraps a parsed table, and one pairs a query specification with its
 * tables.
 */
using System.Windows.Forms;
using SolroFen.Features.Intellisense.Data;
using SolroFen.Services.Parser.Dom;

namespace SolroFen.Features.Intellisense
{
    public class PivotGroup
    {
        public CodeObject Column { get; set; }

        /// <summary>
        /// Read from Column on each access, so Column must be set first or this throws a
        /// NullReferenceException.
        /// </summary>
        public string Text => Column.Sql;

        public string Alias { get; set; }

        public bool Selected { get; set; }
    }

    public class TableModel
    {
        readonly ParseTable _underlying;

        public ParseTable Underlying => _underlying;

        public bool Selected { get; set; }

        public string Text => Underlying.Text;

        public bool UseAlias
        {
            get { return Underlying.UseAlias; }
            // Writes straight through to the wrapped table, so the change is seen by anything else
            // holding the same ParseTable.
            set { Underlying.UseAlias = value; }
        }

        public TableModel(ParseTable underlying)
        {
            // Each new table starts selected.
            Selected = true;
            _underlying = underlying;
        }
    }

    public class ColumnsOrganizerModel
    {
        readonly CodeObject _querySpecification;

        readonly ParseTable[] _tables;

        public CodeObject QuerySpecification => _querySpecification;

        public ParseTable[] Tables => _tables;

        public ColumnsOrganizerModel(CodeObject querySpecification, ParseTable[] tables)
        {
            _querySpecification = querySpecification;
            // The array reference is stored as given, so later changes to its elements show
            // through Tables.
            _tables = tables;
        }
    }
}
