using System;
using System.Windows.Forms;

namespace SolroFen.Threading
{
    /// <summary>
    /// Runs work later on the add-in's UI thread: the thread that first uses this class, the
    /// host's UI thread, through a window made then.
    /// </summary>
    public static class UiSynchronizeInvoke
    {
        private static readonly Control Marshal = CreateMarshal();

        public static IAsyncResult BeginInvoke(Delegate method)
        {
            return Marshal.BeginInvoke(method);
        }

        private static Control CreateMarshal()
        {
            var control = new Control();
            control.CreateControl();
            var handle = control.Handle;
            return control;
        }
    }
}
