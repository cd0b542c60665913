namespace SolroFen.Settings
{
    /// <summary>
    /// How the editor tab of a scripted object is named. Pattern may hold &lt;Name&gt; and
    /// &lt;Schema&gt;; &lt;Schema&gt; becomes SchemaPattern with the object's schema in it, or
    /// nothing for an object without a schema.
    /// </summary>
    public class ScriptFileNameSettings
    {
        public string Pattern { get; set; }

        public string SchemaPattern { get; set; }

        /// <summary>
        /// dbo.Orders is named "dbo.Orders", and an object without a schema just by its name.
        /// </summary>
        public ScriptFileNameSettings()
        {
            Pattern = "<Schema><Name>";
            SchemaPattern = "<Schema>.";
        }
    }
}
