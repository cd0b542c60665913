/*
 * Handles two grid events in the templates editor: a click shows the current template, and each
 * completed data binding sorts the grid by name.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SolroFen.Services.ListItems;
using SolroFen.Settings;

namespace SolroFen.Features.GridScripting
{
    public partial class GridScripterTemplatesEditor : UserControl, ISettingsEditor, ISupportPersistState
    {
        private void DataGridView_Click(object sender, EventArgs e)
        {
            this.ShowCurrentTemplate();
        }

        private void DataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Runs after every binding completes, so rebound rows come back in ascending name
            // order.
            templatesGrid.Sort(nameColumn, ListSortDirection.Ascending);
        }
    }
}
