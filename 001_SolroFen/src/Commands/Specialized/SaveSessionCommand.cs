/*
 * Shows the save-session dialog and, on OK, either adds a new named session or overwrites an
 * existing session's file list, then writes the settings.
 */
using System.Linq;
using System.Windows.Forms;
using SolroFen.Ssms.Sessions.UI;

namespace SolroFen.Commands.Specialized
{
    public class SaveSessionCommand  
    {
        public void Execute() 
        {            
            using (var form = new SaveSessionForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.NewSession)
                    {
                        SolroFenSettings.Instance.Sessions.Add(new Ssms.Sessions.Session { Name = form.NewSessionName, Files = form.Files.ToList() });
                    }
                    else
                    {
                        // Replaces the whole file list, so files that were in the session but are
                        // not chosen now are dropped.
                        form.ExistingSession.Files = form.Files.ToList();                        
                    }

                    SolroFenSettings.Instance.Save();
                }
            }
        }
    }
}
