/*
 * Stores a script's text with two file paths, set once by the constructor and readable, but not
 * writable, from outside the class.
 */
namespace SolroFen.Ssms.Editor.History;

public class ScriptHistoryRecord
{
    public string FilePath { get; private set; }
    public string OriginalFilePath { get; private set; }
    public string Content { get; private set; }

    /// <summary>
    /// Arguments are stored as given, with no null or empty checks.
    /// </summary>
    public ScriptHistoryRecord(string filePath, string originalFilePath, string content)
    {
        FilePath = filePath;
        OriginalFilePath = originalFilePath;
        Content = content;
    }
}
