namespace SolroFen.Features.ExecutionGuard
{
    /// <summary>
    /// One finding of the guard: what it found and on which line of the document (1-based).
    /// </summary>
    public class MessageModel
    {
        public MessageModel(int line, string message)
        {
            Line = line;
            Message = message;
        }

        public int Line { get; }

        public string Message { get; }

        public override string ToString()
        {
            return "Line " + Line + ": " + Message;
        }
    }
}
