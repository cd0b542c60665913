/*
 * Opens the code search tool window and brings it into view. It looks for an existing tabbed tool
 * window whose object kind matches the GUID of SearchToolWindow, and creates one through the
 * add-in if none is found. It then shows the window, asks it to sync with the current SQL window,
 * and records the feature use.
 */
namespace SolroFen.Commands.Specialized
{
    using System;
    using System.Drawing;
    using System.Linq;
    using EnvDTE;
    using EnvDTE80;
    using Microsoft.SqlServer.Management.UI.VSIntegration;
    using SolroFen.Statistics;
    using SolroFen.UI;

    public class OpenSearchToolWindowCommand
    {
        private readonly AddIn _addIn;

        public OpenSearchToolWindowCommand(AddIn addIn)
        {
            _addIn = addIn;
        }

        public void Execute()
        {
            var t = typeof (SearchToolWindow);
            // The "B" format gives the braced GUID form; the same string names the window at
            // creation and is matched case-insensitively when looking for an existing one.
            var guidString = t.GUID.ToString("B");

            var dte2 = (Windows2) ServiceCache.ExtensibilityModel.Windows;

            var window = dte2.Cast<Window>().FirstOrDefault(it =>
                it.Kind.ToLower().Equals("tooltabbed") &&
                it.ObjectKind.ToLower().Equals(guidString.ToLower())
            );

            if (window == null)
            {
                object omyNewFancyToolWindow = null;
                window = dte2.CreateToolWindow2(
                    _addIn,
                    t.Assembly.Location, 
                    t.FullName, 
                    "Search code", 
                    guidString, 
                    ref omyNewFancyToolWindow
                );

                // The icon is drawn over a white background on a 16x16 bitmap; any failure is
                // swallowed, so the window still opens without a tab picture.
                try
                {
                    var bmp = new Bitmap(16, 16);
                    using (var g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        g.DrawIcon(Properties.Resources.SelectAll, new Rectangle(0, 0, 16, 16));
                    }

                    IntPtr hbmp = bmp.GetHbitmap();
                    window.SetTabPicture(hbmp);
                }
                catch
                {
                }
            }

            // Runs for both reused and newly created windows, so every invocation re-syncs the
            // search window.
            window.Visible = true;
            ((SearchToolWindow) window.Object).SyncWithCurrentSqlWindowTemp();

            FeatureCounters.Instance.FeatureInvoked(Feature.ObjectSearch);
        }
    }
}
