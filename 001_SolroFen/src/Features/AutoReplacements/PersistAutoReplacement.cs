/*
 * Extends an auto-replacement with an optional file name, and reports it as stored whenever that
 * name is set.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.TextManager.Interop;
using NLog;
using System;
using System.ComponentModel.Composition;

namespace SolroFen.Features.AutoReplacements
{
    public class PersistAutoReplacement : AutoReplacement
    {
        public string FileName { get; set; }
        public bool Stored
        {
            // An empty string counts the same as null, so setting FileName to "" makes Stored
            // false.
            get { return !String.IsNullOrEmpty(FileName); }
        }
    }
}
