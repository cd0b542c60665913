// SSMS host stand-in: a query editor's results pane, a grid per result set, filled by Host.ShowResults as if a query ran.
// The cells hold the values as SSMS's grid storage has them (System.Data.SqlTypes, as SqlDataReader.GetSqlValue gives
// them), each column's SQL type is in its Tag, and they show as SSMS's grid shows them: NULL as "NULL", binary as 0x..., datetime
// with milliseconds, bit as 1/0 and uniqueidentifier in upper case.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;

namespace SsmsHost
{
    public static class Results
    {
        private static readonly Dictionary<Type, (string Name, INullable Null, Func<object, INullable> Make)> SqlTypes =
            new Dictionary<Type, (string, INullable, Func<object, INullable>)>
            {
                [typeof(int)] = ("int", SqlInt32.Null, v => new SqlInt32((int)v)),
                [typeof(long)] = ("bigint", SqlInt64.Null, v => new SqlInt64((long)v)),
                [typeof(decimal)] = ("decimal", SqlDecimal.Null, v => new SqlDecimal((decimal)v)),
                [typeof(double)] = ("float", SqlDouble.Null, v => new SqlDouble((double)v)),
                [typeof(string)] = ("nvarchar", SqlString.Null, v => new SqlString((string)v)),
                [typeof(DateTime)] = ("datetime", SqlDateTime.Null, v => new SqlDateTime((DateTime)v)),
                [typeof(bool)] = ("bit", SqlBoolean.Null, v => new SqlBoolean((bool)v)),
                [typeof(Guid)] = ("uniqueidentifier", SqlGuid.Null, v => new SqlGuid((Guid)v)),
                [typeof(byte[])] = ("varbinary", SqlBinary.Null, v => new SqlBinary((byte[])v)),
            };

        /// <summary>A read-only grid of the table; a string column's Tag is nvarchar(MaxLength) or nvarchar(max).</summary>
        public static DataGridView CreateGrid(DataTable table)
        {
            var grid = new DataGridView { ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
            foreach (DataColumn column in table.Columns)
            {
                var sql = SqlTypes[column.DataType];
                var name = column.DataType != typeof(string) ? sql.Name : sql.Name + (column.MaxLength > 0 ? "(" + column.MaxLength + ")" : "(max)");
                grid.Columns.Add(new DataGridViewTextBoxColumn
                {
                    Name = column.ColumnName, HeaderText = column.ColumnName, ValueType = sql.Null.GetType(), Tag = name,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
            }
            foreach (DataRow row in table.Rows)
                grid.Rows.Add(table.Columns.Cast<DataColumn>()
                    .Select(c => row.IsNull(c) ? SqlTypes[c.DataType].Null : SqlTypes[c.DataType].Make(row[c])).ToArray<object>());
            grid.CellFormatting += (s, e) =>
            {
                var shown = !(e.Value is INullable value) ? null : value.IsNull ? "NULL"
                    : value is SqlBinary binary ? "0x" + BitConverter.ToString(binary.Value).Replace("-", "")
                    : value is SqlDateTime date ? date.Value.ToString("yyyy-MM-dd HH:mm:ss.fff")
                    : value is SqlBoolean bit ? (bit.Value ? "1" : "0")
                    : value is SqlGuid guid ? guid.Value.ToString().ToUpperInvariant() : null;
                if (shown != null)
                {
                    e.Value = shown;
                    e.FormattingApplied = true;
                }
            };
            return grid;
        }
    }
}
