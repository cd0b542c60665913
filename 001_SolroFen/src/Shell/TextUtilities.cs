using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using SolroFen.Ssms;

namespace SolroFen.Shell
{
    public static class TextUtilities
    {
        /// <summary>
        /// The text view of a document frame: the frame's view itself when it is a text view, the
        /// code window's last active (or primary) view when it is a code window, and otherwise,
        /// for the active document only, the text manager's active view. Null when the frame
        /// shows no text.
        /// </summary>
        public static IVsTextView GetTextView(IVsWindowFrame windowFrame)
        {
            if (windowFrame == null)
                return null;

            var view = ShellUtilities.GetView(windowFrame);

            var textView = view as IVsTextView;
            if (textView != null)
                return textView;

            var codeWindow = view as IVsCodeWindow;
            if (codeWindow != null)
            {
                if (ErrorHandler.Succeeded(codeWindow.GetLastActiveView(out textView)) && textView != null)
                    return textView;
                if (ErrorHandler.Succeeded(codeWindow.GetPrimaryView(out textView)) && textView != null)
                    return textView;
            }

            // The text manager only knows the active view, so it can answer for the active
            // document and for no other frame.
            if (ReferenceEquals(windowFrame, ShellUtilities.GetCurrentDocumentFrame()))
            {
                var textManager = ServiceCache.ServiceProvider?.GetService(typeof(SVsTextManager)) as IVsTextManager;
                if (textManager != null && ErrorHandler.Succeeded(textManager.GetActiveView(1, null, out textView)))
                    return textView;
            }

            return null;
        }
    }
}
