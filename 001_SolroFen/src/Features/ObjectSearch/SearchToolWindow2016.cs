/*
 * Hosts the object search control as a Visual Studio tool window pane with the caption "Find
 * Database Objects".
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.Shell;
using SolroFen.Shell;

namespace SolroFen.Features.ObjectSearch
{
    [Guid("42add585-13f8-457c-84de-37c9bbbc50eb")]
    [ToolWindow("ObjectsSearch", DefaultWidth=950, DefaultHeight=450)]
    [DisplayName("Search")]
    public class SearchToolWindow2016 : ToolWindowPane
    {
        public  SearchToolWindow m_Control;
        public SearchToolWindow2016()
            : base(null)
        {
            this.Caption = "Find Database Objects";
        }

        public override System.Windows.Forms.IWin32Window Window
        {
            // Creates the control once, on first access; later calls return that same instance.
            get { return m_Control ?? (m_Control = new SearchToolWindow()); }
        }

    }
}
