/*
 * Buffers text in memory and writes it to one file in chunks. Write grows the buffer and flushes
 * once it passes a size threshold, Release flushes what remains, and Rollback deletes the file.
 * The first non-empty flush overwrites the file, and later flushes append to it.
 */
using System;
using System.Text;
using System.IO;
using SolroFen.Features.GridScripting.Writers;

namespace SolroFen.Ssms.Editor.Scripting.Writers
{
    public class GridScriptingFileWriter : IGridScriptingWriter
    {
        private StringBuilder _buffer;
        /// <summary>
        /// Set after the first write to the file, so later flushes append instead of overwriting.
        /// </summary>
        private bool _gotData;

        public string FilePath { get; private set; }

        public GridScriptingFileWriter(string filePath)
        {
            FilePath = filePath;
        }

        public void Write(string text)
        {
            if (_buffer == null)
                _buffer = new StringBuilder(10000 * 1024);

            _buffer.Append(text);

            // The buffer is written out and dropped once it holds at least this many characters.
            if (_buffer.Length >= 10229740)
                Flush();
        }

        public void Release()
        {
            Flush();
        }

        public void Rollback()
        {
            if (File.Exists(FilePath))
                File.Delete(FilePath);
        }

        #region Private Methods

        private void Flush()
        {
            var content = String.Empty;

            if (_buffer != null)
                content = _buffer.ToString();

            // An empty buffer writes nothing, so the file is never created if no text was written.
            if (content != String.Empty)
            {
                if (_gotData == false)
                {
                    var parentFolder = Path.GetDirectoryName(FilePath);

                    if (String.IsNullOrEmpty(parentFolder) == false)
                        if (Directory.Exists(parentFolder) == false)
                            Directory.CreateDirectory(parentFolder);

                    File.WriteAllText(FilePath, content);
                    _gotData = true;
                }
                else
                    File.AppendAllText(FilePath, content);
            }

            // The next Write allocates a new buffer.
            _buffer = null;
        }

        #endregion
    }
}
