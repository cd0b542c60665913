using System;

namespace SolroFen.Settings
{
    /// <summary>
    /// Marks a settings page: its title in the options dialog, the words its search finds it by,
    /// and the page it stands under, if any.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SettingsEditorAttribute : Attribute
    {
        public SettingsEditorAttribute(string title, params string[] keywords)
        {
            Title = title;
            Keywords = keywords;
        }

        public string Title { get; private set; }

        public string[] Keywords { get; private set; }

        public Type ParentEditorType { get; set; }
    }
}
