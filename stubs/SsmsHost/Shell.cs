// SSMS host stand-in: the shell services SSMS's Visual Studio shell hands out through its service provider (the UI
// shell with its document window list, the selection monitor with the active frame) and each query editor's window
// frame with the properties the add-in reads.
using System;
using System.Linq;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace SsmsHost
{
    /// <summary>A query editor's window frame: its view is the editor, its automation window the editor's Window.</summary>
    public sealed class Frame : ComObject
    {
        private readonly Host _host;
        private readonly QueryEditor _editor;

        public Frame(Host host, QueryEditor editor) : base(typeof(IVsWindowFrame))
        {
            _host = host;
            _editor = editor;
        }

        public int GetProperty(int propid, out object pvar)
        {
            switch ((__VSFPROPID)propid)
            {
                case __VSFPROPID.VSFPROPID_DocView: pvar = _editor; break;
                case __VSFPROPID.VSFPROPID_ExtWindowObject: pvar = _editor.Window; break;
                case __VSFPROPID.VSFPROPID_pszMkDocument: pvar = _editor.FilePath; break;
                case __VSFPROPID.VSFPROPID_DocCookie: pvar = (uint)(_host.Editors.IndexOf(_editor) + 1); break;
                default: pvar = null; return VSConstants.E_NOTIMPL;
            }
            return VSConstants.S_OK;
        }

        public int Show()
        {
            _host.Activate(_editor);
            return VSConstants.S_OK;
        }
    }

    public sealed class UIShell : ComObject
    {
        private readonly Host _host;

        public UIShell(Host host) : base(typeof(IVsUIShell))
        {
            _host = host;
        }

        public int GetDocumentWindowEnum(out object ppenum)
        {
            ppenum = new FrameEnum(_host.Editors.Select(e => e.Frame).ToArray());
            return VSConstants.S_OK;
        }
    }

    public sealed class FrameEnum : ComObject
    {
        private readonly Frame[] _frames;
        private int _next;

        public FrameEnum(Frame[] frames) : base(typeof(IEnumWindowFrames))
        {
            _frames = frames;
        }

        public int Next(uint celt, IVsWindowFrame[] rgelt, out uint pceltFetched)
        {
            pceltFetched = 0;
            while (pceltFetched < celt && _next < _frames.Length)
                rgelt[pceltFetched++] = _frames[_next++].As<IVsWindowFrame>();
            return pceltFetched == celt ? VSConstants.S_OK : VSConstants.S_FALSE;
        }
    }

    /// <summary>The active document frame is the active editor's; it has the focus, so it is the active window frame too.</summary>
    public sealed class SelectionMonitor : ComObject
    {
        private readonly Host _host;

        public SelectionMonitor(Host host) : base(typeof(IVsMonitorSelection))
        {
            _host = host;
        }

        public int GetCurrentElementValue(uint elementid, out object pvarValue)
        {
            var element = (VSConstants.VSSELELEMID)elementid;
            pvarValue = element == VSConstants.VSSELELEMID.SEID_DocumentFrame || element == VSConstants.VSSELELEMID.SEID_WindowFrame
                ? _host.ActiveEditor?.Frame
                : null;
            return VSConstants.S_OK;
        }
    }
}
