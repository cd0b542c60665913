/*
 * Checks the focused SQL script window's connection on each WinForms idle cycle and calls the
 * registered listeners when it differs from the last connection seen. One shared instance holds
 * the listener list and that last connection, and the idle handler stays attached while at least
 * one listener is registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Connections;
using SolroFen.Ssms;

namespace SolroFen.Controllers.Connections
{
    public class ConnectionTracker
    {
        public static ConnectionTracker Instance = new ConnectionTracker();

        private readonly List<Action> listeners;
        private UIConnectionInfo activeConnection;

        public UIConnectionInfo ActiveConnection
        {
            get { return activeConnection; }
            private set { activeConnection = value; }
        }

        private ConnectionTracker()  
        {
            listeners = new List<Action>();            
            ActiveConnection = null;            
        }

        public void RegisterListener(Action connectionChanged)
        {
            // Registering the same delegate twice has no effect.
            if (listeners.Contains(connectionChanged)) return;            
            listeners.Add(connectionChanged);
            // Attaches the idle handler only when the first listener arrives, so it is never
            // attached twice.
            if (listeners.Count() == 1) Application.Idle += Onchanged;
        }

        public void UnRegisterListener(Action connectionChanged)
        {
            if (!listeners.Contains(connectionChanged)) return;            
            listeners.Remove(connectionChanged);
            if (!listeners.Any()) Application.Idle -= Onchanged;
        }

        private void Onchanged(object sender, EventArgs e)
        {            
            var connection = GetCurrentConnectionInfo();
            // Compared before the stored value is overwritten, so focus moving away from a SQL
            // window (connection becoming null) also counts as a change.
            var changed = !new ConnectionEqualityComparer().Equals(ActiveConnection, connection);
            ActiveConnection = connection;
            if (!changed) return;
            listeners.ForEach(l => l());
        }

        private static UIConnectionInfo GetCurrentConnectionInfo()
        {
            UIConnectionInfo result = null;
            var frame = ShellUtilities.GetCurrentWindowFrame() as IVsWindowFrame;
            var docFrame = ShellUtilities.GetCurrentDocumentFrame() as IVsWindowFrame;

            // A connection is read only when the focused frame is itself the current document
            // frame; otherwise the result stays null.
            if (frame != null && docFrame != null && ReferenceEquals(frame, docFrame))
            {
                var sqlWindow = ShellUtilities.GetView(docFrame) as ISqlScriptWindowWithConnection;
                if (sqlWindow != null)
                {
                    result = sqlWindow.Connection;
                }
            }

           return result;             
        }
    }
} 
