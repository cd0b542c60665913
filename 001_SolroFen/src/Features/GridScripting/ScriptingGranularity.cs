/*
 * Grid scripting unit: Entire, Block or Row. Entire is zero, the default.
 */
namespace SolroFen.Features.GridScripting
{
    public enum ScriptingGranularity
    {
        Entire,
        Block,
        Row
    }
}
