namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// Options for starting grid scripter templates editor
    /// </summary>
    public class GridScripterTemplatesEditorStartupOptions
    {
        /// <summary>
        /// Gets the name of the template.
        /// </summary>
        /// <value>
        /// The name of the template.
        /// </value>
        public string TemplateName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridScripterTemplatesEditorStartupOptions" /> class.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        public GridScripterTemplatesEditorStartupOptions(string templateName)
        {
            // The name is stored as given; null or empty values are not rejected here, and the
            // property cannot be changed after construction.
            this.TemplateName = templateName;
        }
    }
}
