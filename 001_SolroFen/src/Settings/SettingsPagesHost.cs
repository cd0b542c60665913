/*
 * Builds the page tree once, in the constructor, from the types of the running assembly that carry
 * SettingsEditorAttribute, and keeps each node's page type in its Tag. Selecting a node, by the
 * user or through Select, raises AfterSelect, which makes or reuses the page and puts it alone in
 * the panel. Made pages stay cached for the host's lifetime, and Save walks that cache. A page
 * built with the host as its IServiceProvider can get the shared ErrorProvider from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SolroFen.Settings
{
    /// <summary>
    /// Lists the settings pages (the ISettingsEditor controls marked with SettingsEditorAttribute)
    /// as a tree, each page below its ParentEditorType, and shows the chosen one. A page is made
    /// and activated when first shown; Save saves every page that was shown.
    /// </summary>
    public class SettingsPagesHost : UserControl, IServiceProvider, ISettingsEditorStartupArgument
    {
        private readonly TreeView pagesTree = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
        private readonly Panel pagePanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private readonly ErrorProvider errorProvider = new ErrorProvider();
        private readonly Dictionary<Type, Control> pages = new Dictionary<Type, Control>();

        public SettingsPagesHost()
        {
            // The Fill panel goes in before the tree so that WinForms docks the tree to the left
            // first and gives the panel the rest of the space.
            Controls.Add(pagePanel);
            Controls.Add(pagesTree);

            var pageTypes = Assembly.GetExecutingAssembly().GetTypes()
                .Where(it => it.IsDefined(typeof(SettingsEditorAttribute), false))
                .Select(it => new { Type = it, Attribute = it.GetCustomAttribute<SettingsEditorAttribute>() })
                .ToList();
            var nodes = pageTypes.ToDictionary(it => it.Type, it => new TreeNode(it.Attribute.Title) { Tag = it.Type });
            // Nodes are attached in title order, so siblings are sorted by title; a page whose
            // parent type is unset, or is not itself a page, becomes a root node.
            foreach (var page in pageTypes.OrderBy(it => it.Attribute.Title))
            {
                TreeNode parent;
                if (page.Attribute.ParentEditorType != null && nodes.TryGetValue(page.Attribute.ParentEditorType, out parent))
                    parent.Nodes.Add(nodes[page.Type]);
                else
                    pagesTree.Nodes.Add(nodes[page.Type]);
            }
            pagesTree.AfterSelect += (sender, e) => ShowPage((Type)e.Node.Tag);
        }

        /// <summary>
        /// What the pages' caller hands the page it opens on; a page made with this host reads it.
        /// </summary>
        public object StartupArgument { get; set; }

        public void Select(Type editorType)
        {
            var node = Find(pagesTree.Nodes, editorType);
            if (node != null)
                pagesTree.SelectedNode = node;
        }

        public void Save()
        {
            // Only pages shown at least once are in the dictionary, so pages that were never
            // opened are not saved.
            foreach (ISettingsEditor page in pages.Values)
                page.Save();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(ErrorProvider) ? errorProvider : null;
        }

        private static TreeNode Find(TreeNodeCollection nodes, Type editorType)
        {
            foreach (TreeNode node in nodes)
            {
                var found = (Type)node.Tag == editorType ? node : Find(node.Nodes, editorType);
                if (found != null)
                    return found;
            }
            return null;
        }

        private void ShowPage(Type editorType)
        {
            Control page;
            if (!pages.TryGetValue(editorType, out page))
            {
                // A constructor taking IServiceProvider is preferred and gets this host; otherwise
                // the parameterless one is used. Activate runs only here, once per page type.
                var withProvider = editorType.GetConstructor(new[] { typeof(IServiceProvider) });
                page = (Control)(withProvider != null ? withProvider.Invoke(new object[] { this }) : Activator.CreateInstance(editorType));
                page.Dock = DockStyle.Fill;
                pages.Add(editorType, page);
                ((ISettingsEditor)page).Activate();
            }
            // The previous page is only taken off the panel; it stays cached with its edits.
            pagePanel.Controls.Clear();
            pagePanel.Controls.Add(page);
        }
    }
}
