using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.UI
{
    /// <summary>
    /// A pick list at a screen point: one menu item per item, titled by the given function; a
    /// click runs the action on that item.
    /// </summary>
    public static class PopupController
    {
        public static void ShowPopup<T>(IEnumerable<T> items, Func<T, string> getTitle, Action<T> action, Point point)
        {
            var menu = new ContextMenuStrip();
            foreach (var item in items)
            {
                var picked = item;
                menu.Items.Add(getTitle(picked), null, (sender, e) => action(picked));
            }

            // The menu goes once it is closed, whether an item was picked or not.
            menu.Closed += (sender, e) => menu.BeginInvoke(new Action(menu.Dispose));
            menu.Show(point);
        }
    }
}
