using System;

namespace SolroFen.Settings
{
    /// <summary>
    /// Marks a settings page (an ISettingsEditor control) with the title it is listed under in the
    /// settings editor, the words it is found by, and the page it is listed below.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SettingsEditorAttribute : Attribute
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
