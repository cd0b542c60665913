/*
 * Locates the current editor window's connection in Object Explorer. It acts only for an editor
 * with a single connection. A missing editor, several connections or any exception ends the
 * command with no action.
 */
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Commands.Specialized
{
    public class SqlWindowLocateConnectionCommand
    {
        public void Execute()
        {
            try
            {
                var frame = ShellUtilities.GetCurrentWindowFrame();

                var editor = EditorObject.CreateFrom(frame);

                if (editor == null)
                    return;

                if (!editor.SingleConnection)
                    return;

                new LocateConnectionCommand(editor.Connection, true).Execute();
            }
            catch
            {
            }
        }
    }
}
