namespace SolroFen.Services.Licensing
{
    /// <summary>
    /// The registration details last entered in the About dialog, kept in AppSettings under the
    /// class's full name.
    /// </summary>
    public class UserInfo
    {
        public string RegisteredToName { get; set; }

        public string ProductKey { get; set; }

        public string Email { get; set; }
    }
}
