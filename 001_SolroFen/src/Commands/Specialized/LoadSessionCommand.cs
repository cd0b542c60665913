/*
 * Shows the load-session dialog and, on OK, opens each chosen file with its stored connection.
 */
using System.Linq;
using System.Windows.Forms;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Sessions.UI;

namespace SolroFen.Commands.Specialized
{
    public class LoadSessionCommand  
    {
        public void Execute() 
        {            
            using (var form = new LoadSessionForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {                    
                    // Reversed, so the first listed file is opened last.
                    form.Files.Reverse().ToList().ForEach(e => EditorService.OpenSqlScriptFile(e.Connection, e.Path));                    
                }
            }
        }        
    }
}
