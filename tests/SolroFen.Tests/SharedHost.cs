using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Connections;
using SsmsHost;
using Thread = System.Threading.Thread;
using Timer = System.Windows.Forms.Timer;

namespace SolroFen.Tests
{
    /// <summary>
    /// The one host of the test process: SSMS loads the add-in once per process, and the services it launches listen
    /// to that host's events for as long as it runs. Each test starts from it with only its own files open. Also the
    /// small waits and look-ups the tests share.
    /// </summary>
    public static class SharedHost
    {
        private static Host _host;

        /// <summary>
        /// The host with only these files open, in this order, as Host.Start opens its arguments, and no server in
        /// Object Explorer but theirs.
        /// </summary>
        public static Host Open(params string[] files)
        {
            if (_host == null)
                _host = Host.Start(new string[0], show: true);
            CloseAll();
            _host.Servers.Clear();
            foreach (var file in files)
                _host.OpenDocument(file);
            return _host;
        }

        /// <summary>Closes the open editors unsaved.</summary>
        public static void CloseAll() => _host?.Editors.ToList().ForEach(it => _host.Close(it, vsSaveChanges.vsSaveChangesNo));

        /// <summary>What the Options dialog raises once its changes are saved; the start updates its services on it.</summary>
        public static void SettingsChanged() =>
            ((Action)typeof(SolroFenSettings).GetField("SettingsChanged", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(SolroFenSettings.Instance))();

        /// <summary>A SQL Server connection: SQL login "sa", or Windows authentication.</summary>
        public static UIConnectionInfo Conn(string server, string database = null, bool windows = false)
        {
            var connection = new UIConnectionInfo
            {
                ServerName = server, ServerType = new Guid("8c91a03d-f9b4-46c0-a305-b5dcc79ff907"), AuthenticationType = windows ? 0 : 1, UserName = windows ? "" : "sa"
            };
            if (database != null)
                connection.SetDatabaseName(database);
            return connection;
        }

        /// <summary>Pumps messages until the condition holds, for five seconds at most.</summary>
        public static bool Until(Func<bool> condition)
        {
            for (var i = 0; i < 200 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(25);
            }
            return condition();
        }

        public static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(it => new[] { it }.Concat(All(it)));

        /// <summary>Acts on what the finder gives once it is there, as a user answers a window the next step opens.</summary>
        public static void WhenOpen<T>(Func<T> find, Action<T> act) where T : class
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                var found = find();
                if (found == null)
                    return;
                timer.Stop();
                act(found);
            };
            timer.Start();
        }

        /// <summary>Runs an action that opens message boxes, closing each one; returns how many opened.</summary>
        public static int ClosingMessageBoxes(Action action)
        {
            var count = 0;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => Application.OpenForms.OfType<Form>().Where(it => it.GetType().Name == "MessageBoxForm")
                    .ToList().ForEach(it => { count++; it.Close(); });
                timer.Start();
                action();
            }
            return count;
        }
    }
}
