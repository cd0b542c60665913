using System.Linq;
using EnvDTE;
using SsmsHost;

namespace SolroFen.Tests
{
    /// <summary>
    /// The one host of the test process: SSMS loads the add-in once per process, and the services it launches listen
    /// to that host's events for as long as it runs. Each test starts from it with only its own files open.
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
    }
}
