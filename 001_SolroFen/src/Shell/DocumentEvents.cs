// The add-in calls the host from the host's UI thread; see ShellUtilities.
#pragma warning disable VSTHRD010
using System;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace SolroFen.Shell
{
    /// <summary>
    /// Document events of the shell's running document table: a document window shown for the
    /// first time (its cookie and frame) and a document that is closing (its cookie, when its
    /// last lock is released). They are raised between Start and Stop.
    /// </summary>
    public class DocumentEvents : IVsRunningDocTableEvents
    {
        private IVsRunningDocumentTable _table;
        private uint _adviseCookie;

        public event Action<uint, IVsWindowFrame> OnDocumentFirstShown;

        public event Action<uint> OnDocumentClosing;

        public void Start()
        {
            if (_table != null)
                return;

            var table = ServiceCache.ServiceProvider?.GetService(typeof(SVsRunningDocumentTable)) as IVsRunningDocumentTable;
            if (table != null && ErrorHandler.Succeeded(table.AdviseRunningDocTableEvents(this, out _adviseCookie)))
                _table = table;
        }

        public void Stop()
        {
            if (_table == null)
                return;

            _table.UnadviseRunningDocTableEvents(_adviseCookie);
            _table = null;
        }

        int IVsRunningDocTableEvents.OnBeforeDocumentWindowShow(uint docCookie, int fFirstShow, IVsWindowFrame pFrame)
        {
            if (fFirstShow != 0)
                OnDocumentFirstShown?.Invoke(docCookie, pFrame);
            return VSConstants.S_OK;
        }

        int IVsRunningDocTableEvents.OnBeforeLastDocumentUnlock(uint docCookie, uint dwRDTLockType, uint dwReadLocksRemaining, uint dwEditLocksRemaining)
        {
            if (dwReadLocksRemaining == 0 && dwEditLocksRemaining == 0)
                OnDocumentClosing?.Invoke(docCookie);
            return VSConstants.S_OK;
        }

        int IVsRunningDocTableEvents.OnAfterFirstDocumentLock(uint docCookie, uint dwRDTLockType, uint dwReadLocksRemaining, uint dwEditLocksRemaining) => VSConstants.S_OK;

        int IVsRunningDocTableEvents.OnAfterSave(uint docCookie) => VSConstants.S_OK;

        int IVsRunningDocTableEvents.OnAfterAttributeChange(uint docCookie, uint grfAttribs) => VSConstants.S_OK;

        int IVsRunningDocTableEvents.OnAfterDocumentWindowHide(uint docCookie, IVsWindowFrame pFrame) => VSConstants.S_OK;
    }
}
