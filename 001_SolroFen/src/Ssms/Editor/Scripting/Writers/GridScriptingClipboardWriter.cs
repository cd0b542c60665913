using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using SolroFen.Features.GridScripting;
using SolroFen.Features.GridScripting.Writers;

namespace SolroFen.Ssms.Editor.Scripting.Writers
{
    /// <summary>Provides the API fro writing data to the clip board</summary>
    public class GridScriptingClipboardWriter : IGridScriptingWriter
    {
        private readonly ISynchronizeInvoke synchronizeInvoke;

        private readonly ClipboardFormat format;

        private StringBuilder buffer;

        /// <summary>Initializes this instance.</summary>
        public GridScriptingClipboardWriter(ISynchronizeInvoke synchronizeInvoke)
        {
            this.synchronizeInvoke = synchronizeInvoke;
        }

        /// <summary>
        /// With XmlSpreadsheet the text also goes to the clipboard as Excel's "XML Spreadsheet"
        /// data; the other formats put only the text.
        /// </summary>
        public GridScriptingClipboardWriter(ISynchronizeInvoke synchronizeInvoke, ClipboardFormat format)
            : this(synchronizeInvoke)
        {
            this.format = format;
        }
        
        /// <summary>
        /// Writes the specified text into the buffer.
        /// </summary>
        public void Write(string text)
        {
            if (buffer == null)
            {
                // The buffer is created on first write, so Release can tell "nothing written" from
                // an empty write.
                buffer = new StringBuilder(1024000);
            }

            buffer.Append(text);
        }

        /// <summary>
        /// Copies the buffered text to the clipboard.
        /// </summary>
        public void Release()
        {
            var text = this.buffer != null ? buffer.ToString() : string.Empty;
            
            // Clearing before the clipboard call starts the next batch with a fresh buffer.
            this.buffer = null;

            // The clipboard needs an STA thread, so the call is marshalled through
            // synchronizeInvoke and blocks until done.
            synchronizeInvoke.Invoke(new Action(() =>{
                if (text != string.Empty && format == ClipboardFormat.XmlSpreadsheet)
                {
                    var data = new DataObject();
                    data.SetText(text);
                    data.SetData("XML Spreadsheet", new System.IO.MemoryStream(Encoding.UTF8.GetBytes(text)));
                    Clipboard.SetDataObject(data, true);
                }
                else if (text != string.Empty)
                {
                    Clipboard.SetText(text);
                }
                else
                {
                    Clipboard.Clear();
                }                
            }), null);
            
        }

        /// <summary>
        /// Rejects the output.
        /// </summary>
        public void Rollback()
        {
        }
    }
}
