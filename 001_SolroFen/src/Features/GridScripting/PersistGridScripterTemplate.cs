/*
 * Grid scripter template that also carries a file name.
 */
namespace SolroFen.Features.GridScripting
{
    public class PersistGridScripterTemplate : GridScripterTemplate
    {
        public string FileName { get; set; }
        public bool Stored
        {
            get
            {
                // A null or empty name means the template is not stored.
                return !string.IsNullOrEmpty(FileName);
            }
        }
    }
}
