using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolroFen.Utils
{
    public static class LinkLabelExtensions
    {
        /// <summary>
        /// Makes every match of the pattern in the label's text a link; a click hands the link's
        /// text to the action.
        /// </summary>
        public static void ManageLinks(this LinkLabel linkLabel, Regex pattern, Action<string> action)
        {
            linkLabel.Links.Clear();
            foreach (Match match in pattern.Matches(linkLabel.Text))
            {
                if (match.Length > 0)
                {
                    linkLabel.Links.Add(match.Index, match.Length, match.Value);
                }
            }
            linkLabel.LinkClicked += (sender, e) => action((string)e.Link.LinkData);
        }

        public static void CopyLinkToClipboard(string link)
        {
            Clipboard.SetText(link);
        }
    }
}
