/*
 * Grid scripting output sink: Write text, then Release or Rollback.
 */
namespace SolroFen.Features.GridScripting.Writers
{
    public interface IGridScriptingWriter
    {
        void Write( string text );

        void Release();

        void Rollback();
    }
}
