// Stand-in for SSMS's Microsoft.SqlServer.Management.QueryExecution.ITextSpan: the text of the batch that runs.
namespace Microsoft.SqlServer.Management.QueryExecution
{
    public interface ITextSpan
    {
        string Text { get; }
    }
}

// Stand-in for an SSMS namespace that one file imports and uses nothing from.
namespace SqlWorkbench.Interfaces.Classification
{
}
