using System;

namespace SolroFen.Shell
{
    /// <summary>
    /// Marks a tool window of the add-in: its name and the size it opens with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ToolWindowAttribute : Attribute
    {
        public ToolWindowAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public int DefaultWidth { get; set; }

        public int DefaultHeight { get; set; }
    }
}
