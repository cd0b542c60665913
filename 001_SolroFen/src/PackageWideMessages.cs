namespace SolroFen
{
    /// <summary>
    /// Texts of the tips and menus that seek an object named in the editor.
    /// </summary>
    public static class PackageWideMessages
    {
        public const string SeekingObjectTipText = "Searching...";
        public const string ObjectNotFoundTipText = "Cannot find that object. Please ensure that the object's name is perfectly typed.";

        /// <summary>
        /// A found object in the pick list: {0} its name, {1} its URN type.
        /// </summary>
        public const string ObjectPopupMenuFormat = "{0} ({1})";
    }
}
