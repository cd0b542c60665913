using System.Linq;

namespace SolroFen.SqlFormatter.Markers
{
    /// <summary>
    /// Each context owns a block of 100 values, for example 200 to 299 for select. Members that are
    /// not given a value take the previous value plus one, so SelectColumnAlias = 201. Negative
    /// values mirror a positive one and mark where the aligned part ends, so FromTableEnd = -301.
    /// </summary>
    public enum AlignmentKind
    {
        // Special kinds

        WithTableExpression = 1,

        // Columns in various contexts

        WithColumn = 1 * 100,

        // In select expression A

        SelectColumn = 2 * 100,
        SelectColumnAlias,
        /// <summary>
        /// The mirror of SelectColumn (200), used when the column has no alias.
        /// </summary>
        SelectColumnEndWithoutAlias = -(2 * 100),

        // In 'from' clause

        FromTable = 3 * 100,
        FromTableAlias,
        FromTableEndWithoutAlias = -(3 * 100),
        /// <summary>
        /// -(300 + 1) mirrors the value 301, which is also FromTableAlias.
        /// </summary>
        FromTableEnd = -(3 * 100 + 1),
        FromJoinOn = 3 * 100 + 10,

        // In groupBy clause

        GroupByItem = 4 * 100,

        // In orderBy expression

        OrderByItem = 5 * 100,

        // In insert expression

        OutputColumn = 6 * 100,
        OutputColumnAlias,
        OutputColumnEndWithoutAlias = -(6 * 100),
        OutputIntoColumn = 6 * 100 + 10,
        InsertColumn = 7 * 100,
        InsertRow = 7 * 100 + 10,
        InsertValuesOpeningBrace = 7 * 100 + 20,
        InsertValuesClosingBrace = 7 * 100 + 21,
        /// <summary>
        /// 10000 lies outside the 700 block and sits well above all the other insert kinds.
        /// </summary>
        InsertValue = 100 * 100,

        // In 'update' expression

        UpdateAssignment = 201 * 100,
        UpdateAssignmentColumnEnd = -(201 * 100),

        // In 'create table'

        CreateTableColumn = 301 * 100,
        /// <summary>
        /// Implicitly 30101.
        /// </summary>
        CreateTableColumnType,

        // In 'execute'

        ExecuteArgument = 401 * 100,
        ExecuteArgumentAssignmentOperator,
        /// <summary>
        /// Implicitly 40102.
        /// </summary>
        ExecuteArgumentValue,
        
        // In 'declare'

        DeclareVariable = 501 * 100,
        DeclareVariableNameEnd = -(501 * 100),
        DeclareVariableDataTypeAs = 501 * 100 + 1,
        /// <summary>
        /// Implicitly 50102, which DeclareVariableDataTypeEnd mirrors as -50102.
        /// </summary>
        DeclareVariableDataType,
        DeclareVariableDataTypeEnd = -(501 * 100 + 2),
        DeclareVariableAssignmentOperator = 501 * 100 + 3,
        DeclareVariableValue = 501 * 100 + 4,

        // In a procedure

        ProcedureParameter = 601 * 100,
        ProcedureParameterTypeEnd = -(601 * 100),
        ProcedureParameterDefaultValue = 601 * 100 + 1,
        
        // In	a function

        FunctionParameter = 701 * 100,
        FunctionParameterTypeEnd = -(701 * 100),
        FunctionParameterDefaultValue = 701 * 100 + 1,

        // in	a view

        ViewColumn = 801 * 100,

        // In whatever trigger

        TriggerEvent = 901 * 100,

        // SQL cases

        CaseBranch = 1001 * 100,
        /// <summary>
        /// Implicitly 100101.
        /// </summary>
        CaseBranchResult,

        // Misc options

        Option = 1011 * 100,

        // Custom offset, use it whdn no admissible kinds above can be used.
        Offset = 2000 * 100
    }
}
