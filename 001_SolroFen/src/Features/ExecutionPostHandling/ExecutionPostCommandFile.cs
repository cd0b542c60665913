/*
 * Pairs an ExecutionPostCommand entity with the path of the file that holds it. The entity is
 * fixed at construction, while the path may start as null and be set later.
 */
namespace SolroFen.Features.ExecutionPostHandling
{
    public class ExecutionPostCommandFile
    {
        private readonly ExecutionPostCommand _entity;
        private string _filePath;

        public ExecutionPostCommand Entity
        {
            get
            {
                return _entity;
            }
        }
        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
            }
        }

        public ExecutionPostCommandFile(ExecutionPostCommand entity, string filePath = null)
        {
            _entity = entity;
            FilePath = filePath;
        }
    }
}
