/*
 * Gets the WPF text view behind a shell window frame by reading a host object from the frame's
 * text view user data.
 */
using System;
using System.ComponentModel.Design;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using Task = System.Threading.Tasks.Task;
using Microsoft.VisualStudio.Text.Editor;

namespace SolroFen.Ssms
{
    public static class ShellUtilities2012
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [Obsolete]
        public static IWpfTextView GetWpfTextView(IVsWindowFrame windowFrame)
        {


            object s;
            Guid iid;
            IWpfTextView tv = null;

            try
            {


                // A view that does not implement IVsUserData yields null here, so the method
                // returns null.
                var userData = SolroFen.Shell.TextUtilities.GetTextView(windowFrame) as IVsUserData;

                if (userData != null)
                {
                    iid = new Guid("8C40265E-9FDB-4F54-A0FD-EBB72B7D0476");
                    {
                        userData.GetData(ref iid, out s);
                    }

                    if (s != null)
                    {
                        // The stored object is cast to IWpfTextViewHost; any other type throws,
                        // and the empty catch turns that into a null result.
                        tv = ((IWpfTextViewHost)s).TextView;
                    }
                }
            }
            catch (Exception)
            {
            }


            return tv;
        }
    }
}
