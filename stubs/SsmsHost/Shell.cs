// SSMS host stand-in: the VS shell services the add-in asks ServiceCache.ServiceProvider for (selection monitor, UI
// shell, text manager with its hidden-text sessions, running document table with its events), a window frame and a text view per query editor, and the
// outlined sections (hidden regions) that EditPoint.OutlineSection makes. Called members only.
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace SsmsHost
{
    /// <summary>SVsShellMonitorSelection, SVsUIShell and SVsTextManager (which is also the hidden text manager).</summary>
    public sealed class ShellServices : ComObject
    {
        private readonly Host _host;
        private readonly Dictionary<uint, IVsRunningDocTableEvents> _sinks = new Dictionary<uint, IVsRunningDocTableEvents>();
        private uint _lastSink;

        public ShellServices(Host host) : base(typeof(IVsMonitorSelection), typeof(IVsUIShell), typeof(IVsTextManager), typeof(IVsHiddenTextManager),
            typeof(IVsRunningDocumentTable), typeof(IVsRunningDocumentTable4), typeof(IVsRunningDocumentTable7))
        {
            _host = host;
        }

        public int AdviseRunningDocTableEvents(IVsRunningDocTableEvents pSink, out uint pdwCookie)
        {
            // Cookies count up from 1 and are never reused. Of the table's events, sinks in this
            // stub hear only OnBeforeDocumentWindowShow and OnBeforeLastDocumentUnlock, raised by
            // Shown and Closing, while the real running document table raises its other events
            // too.
            _sinks[pdwCookie = ++_lastSink] = pSink;
            return VSConstants.S_OK;
        }

        public int UnadviseRunningDocTableEvents(uint dwCookie)
        {
            _sinks.Remove(dwCookie);
            return VSConstants.S_OK;
        }

        /// <summary>The editor's window is shown for the first time.</summary>
        internal void Shown(QueryEditor editor) =>
            _sinks.Values.ToList().ForEach(s => Host.Safe(() => s.OnBeforeDocumentWindowShow(editor.Cookie, 1, editor.Frame.As<IVsWindowFrame>())));

        /// <summary>The editor closes: its document's last lock goes.</summary>
        internal void Closing(QueryEditor editor) =>
            _sinks.Values.ToList().ForEach(s => Host.Safe(() => s.OnBeforeLastDocumentUnlock(editor.Cookie, (uint)_VSRDTFLAGS.RDT_EditLock, 0, 0)));

        /// <summary>The active document frame is the active editor's; it has the focus, so it is the active window frame too.</summary>
        public int GetCurrentElementValue(uint elementid, out object pvarValue)
        {
            var element = (VSConstants.VSSELELEMID)elementid;
            // Any other element id gives null with S_OK in this stub, where the real selection
            // monitor reports values for them.
            pvarValue = element == VSConstants.VSSELELEMID.SEID_DocumentFrame || element == VSConstants.VSSELELEMID.SEID_WindowFrame
                ? _host.ActiveEditor?.Frame
                : null;
            return VSConstants.S_OK;
        }

        public int GetDocumentWindowEnum(out IEnumWindowFrames ppenum)
        {
            ppenum = new FrameEnum(_host.Editors.Select(e => (IVsWindowFrame)e.Frame.Com).ToArray()).As<IEnumWindowFrames>();
            return VSConstants.S_OK;
        }

        public int GetActiveView(int fMustHaveFocus, IVsTextBuffer pBuffer, out IVsTextView ppView)
        {
            // fMustHaveFocus and pBuffer are ignored here: the active editor's view is returned
            // either way.
            ppView = _host.ActiveEditor?.Frame.View.As<IVsTextView>();
            return ppView == null ? VSConstants.E_FAIL : VSConstants.S_OK;
        }

        /// <summary>The running document table: an editor by its file, with its cookie and its text view as document data.</summary>
        public int FindAndLockDocument(uint dwRDTLockType, string pszMkDocument, out IVsHierarchy ppHier, out uint pitemid, out System.IntPtr ppunkDocData, out uint pdwCookie)
        {
            var editor = _host.Editors.FirstOrDefault(e => string.Equals(e.FilePath, pszMkDocument, System.StringComparison.OrdinalIgnoreCase));
            // The lock type is ignored and no lock is taken, unlike the real table, which adds the
            // requested lock to the document it finds.
            GetDocumentInfo(editor?.Cookie ?? 0, out _, out _, out _, out _, out ppHier, out pitemid, out ppunkDocData);
            pdwCookie = editor?.Cookie ?? 0;
            return editor == null ? VSConstants.S_FALSE : VSConstants.S_OK;
        }

        public int GetDocumentInfo(uint docCookie, out uint pgrfRDTFlags, out uint pdwReadLocks, out uint pdwEditLocks, out string pbstrMkDocument,
            out IVsHierarchy ppHier, out uint pitemid, out System.IntPtr ppunkDocData)
        {
            var editor = _host.Editors.FirstOrDefault(e => e.Cookie == docCookie);
            // Flags, lock counts, hierarchy and item id are always zero or null in this stub; the
            // real table reports the document's own values.
            pgrfRDTFlags = pdwReadLocks = pdwEditLocks = pitemid = 0;
            ppHier = null;
            pbstrMkDocument = editor?.FilePath;
            ppunkDocData = editor == null ? System.IntPtr.Zero : System.Runtime.InteropServices.Marshal.GetIUnknownForObject(editor.Frame.View.Com);
            return editor == null ? VSConstants.E_FAIL : VSConstants.S_OK;
        }

        private QueryEditor Editor(uint cookie) => _host.Editors.FirstOrDefault(e => e.Cookie == cookie);

        public bool IsCookieValid(uint cookie) => Editor(cookie) != null;
        /// <summary>
        /// Fixed values in this stub: no flags, no read locks, one edit lock and an empty project
        /// GUID, whatever the document's state.
        /// </summary>
        public uint GetDocumentFlags(uint cookie) => 0;
        public void GetDocumentFlagsEx(uint docCookie, out uint upperFlags, out uint lowerFlags) => upperFlags = lowerFlags = 0;
        public uint GetDocumentReadLockCount(uint cookie) => 0;
        public uint GetDocumentEditLockCount(uint cookie) => 1;
        public string GetDocumentMoniker(uint cookie) => Editor(cookie)?.FilePath;
        public System.Guid GetDocumentProjectGuid(uint cookie) => System.Guid.Empty;
        public object GetDocumentData(uint cookie) => Editor(cookie)?.Frame.View.Com;

        public void GetDocumentHierarchyItem(uint cookie, out IVsHierarchy hierarchy, out uint itemID)
        {
            // Always no hierarchy and item 0, where the real table gives the document's hierarchy
            // and item.
            hierarchy = null;
            itemID = 0;
        }

        public int GetHiddenTextSession(object pOwningObject, out IVsHiddenTextSession ppSession)
        {
            ppSession = ((TextView)ComProxy.Unwrap(pOwningObject)).As<IVsHiddenTextSession>();
            return VSConstants.S_OK;
        }
    }

    public sealed class FrameEnum : ComObject
    {
        private readonly IVsWindowFrame[] _frames;
        private int _next;

        public FrameEnum(IVsWindowFrame[] frames) : base(typeof(IEnumWindowFrames))
        {
            _frames = frames;
        }

        public int Next(uint celt, IVsWindowFrame[] rgelt, out uint pceltFetched)
        {
            pceltFetched = 0;
            while (pceltFetched < celt && _next < _frames.Length)
                rgelt[pceltFetched++] = _frames[_next++];
            return pceltFetched == celt ? VSConstants.S_OK : VSConstants.S_FALSE;
        }

        public int Reset()
        {
            _next = 0;
            return VSConstants.S_OK;
        }
    }

    /// <summary>
    /// A query editor's window frame: its DocView is the editor (the SQL script window), its ExtWindowObject the DTE Window,
    /// its EditorCaption what the tab shows after the file name; it is its own hierarchy, whose item is a new unsaved one
    /// while its file is not on disk (a new query).
    /// </summary>
    public sealed class Frame : ComObject
    {
        private readonly Host _host;
        private readonly QueryEditor _editor;

        public Frame(Host host, QueryEditor editor) : base(typeof(IVsWindowFrame), typeof(IVsHierarchy))
        {
            _host = host;
            _editor = editor;
            View = new TextView(editor);
        }

        public TextView View { get; }

        public int GetProperty(int propid, out object pvar)
        {
            switch ((__VSFPROPID)propid)
            {
                // Only these properties are answered; any other gives E_NOTIMPL, while a real
                // window frame supports many more.
                case __VSFPROPID.VSFPROPID_DocView: pvar = _editor; break;
                case __VSFPROPID.VSFPROPID_ExtWindowObject: pvar = _editor.Window.Com; break;
                case __VSFPROPID.VSFPROPID_pszMkDocument: pvar = _editor.FilePath; break;
                case __VSFPROPID.VSFPROPID_DocCookie: pvar = _editor.Cookie; break;
                case __VSFPROPID.VSFPROPID_EditorCaption: pvar = _editor.EditorCaption; break;
                case __VSFPROPID.VSFPROPID_Hierarchy: pvar = Com; break;
                default: pvar = null; return VSConstants.E_NOTIMPL;
            }
            return VSConstants.S_OK;
        }

        public int SetProperty(int propid, object var)
        {
            if ((__VSFPROPID)propid != __VSFPROPID.VSFPROPID_EditorCaption)
                return VSConstants.E_NOTIMPL;
            _editor.EditorCaption = var as string ?? "";
            _host.OnChanged();
            return VSConstants.S_OK;
        }

        public int GetProperty(uint itemid, int propid, out object pvar)
        {
            // itemid is ignored, and every property but IsNewUnsavedItem gives E_NOTIMPL.
            pvar = propid == (int)__VSHPROPID.VSHPROPID_IsNewUnsavedItem ? (object)!System.IO.File.Exists(_editor.FilePath) : null;
            return pvar == null ? VSConstants.E_NOTIMPL : VSConstants.S_OK;
        }

        public int Show()
        {
            _host.Activate(_editor);
            return VSConstants.S_OK;
        }
    }

    /// <summary>The editor's text view; it is its own text buffer (IVsTextLines) and that buffer's hidden text session.</summary>
    public sealed class TextView : ComObject
    {
        private readonly QueryEditor _editor;

        public TextView(QueryEditor editor) : base(typeof(IVsTextView), typeof(IVsTextLines), typeof(IVsHiddenTextSession), typeof(IVsPersistDocData))
        {
            _editor = editor;
        }

        public int GetSelectedText(out string pbstrText)
        {
            pbstrText = _editor.TextDocument.Selection.Text;
            return VSConstants.S_OK;
        }

        public int GetBuffer(out IVsTextLines ppBuffer)
        {
            ppBuffer = As<IVsTextLines>();
            return VSConstants.S_OK;
        }

        public int GetSize(out int piLength)
        {
            piLength = _editor.Buffer.Text.Length;
            return VSConstants.S_OK;
        }

        public int GetLastLineIndex(out int piLine, out int piIndex)
        {
            var text = _editor.Buffer.Text;
            piLine = text.Count(c => c == '\n');
            piIndex = text.Length - _editor.Buffer.LineStart(text.Length);
            return VSConstants.S_OK;
        }

        /// <summary>Lines and indexes from 0, as IVsTextLines counts them.</summary>
        public int GetLineText(int iStartLine, int iStartIndex, int iEndLine, int iEndIndex, out string pbstrBuf)
        {
            var b = _editor.Buffer;
            int Offset(int line, int index) => b.Clamp(b.Text.Split('\n').Take(line).Sum(l => l.Length + 1) + index);
            pbstrBuf = b.Text.Substring(Offset(iStartLine, iStartIndex), Offset(iEndLine, iEndIndex) - Offset(iStartLine, iStartIndex));
            return VSConstants.S_OK;
        }

        public int EnumHiddenRegions(uint dwFindFlags, System.IntPtr filterData, TextSpan[] ptsRange, out IVsEnumHiddenRegions ppEnum)
        {
            // The find flags, filter data and range are ignored: every outline of the buffer is
            // returned.
            ppEnum = new OutlineEnum(_editor.Buffer.Outlines.Select(o => o.As<IVsHiddenRegion>()).ToArray()).As<IVsEnumHiddenRegions>();
            return VSConstants.S_OK;
        }
    }

    public sealed class OutlineEnum : ComObject
    {
        private readonly IVsHiddenRegion[] _regions;
        private int _next;

        public OutlineEnum(IVsHiddenRegion[] regions) : base(typeof(IVsEnumHiddenRegions))
        {
            _regions = regions;
        }

        public int GetCount(out uint pcRegions)
        {
            pcRegions = (uint)_regions.Length;
            return VSConstants.S_OK;
        }

        public int Next(uint cEl, IVsHiddenRegion[] ppOut, out uint pcElFetched)
        {
            pcElFetched = 0;
            while (pcElFetched < cEl && _next < _regions.Length)
                ppOut[pcElFetched++] = _regions[_next++];
            return pcElFetched == cEl ? VSConstants.S_OK : VSConstants.S_FALSE;
        }

        public int Reset()
        {
            _next = 0;
            return VSConstants.S_OK;
        }
    }

    /// <summary>An outlined section: a hidden region from Start to End, collapsed until it is expanded.</summary>
    public sealed class Outline : ComObject
    {
        private readonly TextBuffer _b;

        public Outline(TextBuffer buffer, int start, int end) : base(typeof(IVsHiddenRegion))
        {
            _b = buffer;
            Start = buffer.Point(start);
            End = buffer.Point(end);
        }

        public TextPos Start { get; }
        public TextPos End { get; }
        public bool Collapsed { get; private set; } = true;
        public string Text => _b.Text.Substring(Start.Offset, End.Offset - Start.Offset);

        public int GetState(out uint dwState)
        {
            dwState = (uint)(Collapsed ? HIDDEN_REGION_STATE.hrsDefault : HIDDEN_REGION_STATE.hrsExpanded);
            return VSConstants.S_OK;
        }

        public int SetState(uint dwState, uint dwUpdate)
        {
            // dwUpdate is ignored.
            Collapsed = dwState == (uint)HIDDEN_REGION_STATE.hrsDefault;
            return VSConstants.S_OK;
        }

        public int Invalidate(uint dwUpdate)
        {
            _b.Outlines.Remove(this);
            return VSConstants.S_OK;
        }
    }
}
