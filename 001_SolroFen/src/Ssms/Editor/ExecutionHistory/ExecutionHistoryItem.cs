/*
 * Defines execution history records for XML serialization. ScriptItem is an empty base, and its
 * XmlInclude attributes let XmlSerializer write and read each subclass wherever a ScriptItem is
 * declared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SolroFen.Ssms.Editor.ExecutionHistory
{
    [XmlInclude(typeof(BatchErrorMessageInfo))]
    [XmlInclude(typeof(ErrorMessageInfo))]
    [XmlInclude(typeof(MessageInfo))]
    [XmlInclude(typeof(BatchInfo))]
    public class ScriptItem
    { }

    public class BatchErrorMessageInfo : ScriptItem
    {
        public string DescriptionMessage { get; set; }

        public string DetailedMessage { get; set; }

        public int Line { get; set; }
    }

    public class BatchInfo: ScriptItem
    {
        public int Index {get;set;}
        public string Text { get; set; }
        public int RecordCount { get; set; }
        /// <summary>
        /// Typed as the base class so messages, errors and nested batches share one list, each
        /// tagged with its own type when serialized.
        /// </summary>
        public List<ScriptItem> Items { get; set; }

        public bool Canceled { get; set; }
    }

    /// <summary>
    /// Adds Type to the inherited description, detail and line fields.
    /// </summary>
    public class ErrorMessageInfo : BatchErrorMessageInfo
    {
        public string Type { get; set; }
    }

    public class MessageInfo: ScriptItem
    {
        public string Message { get; set; }

        public string DetailedMessage { get; set; }
    }
}
