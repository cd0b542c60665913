/*
 * Defines the entries of a recorded script run, which XmlSerializer writes and reads. A BatchInfo
 * holds its index, text, record count, cancel flag and an Items list of ScriptItem entries. Those
 * entries may be messages, errors, typed errors or nested batches. Every member is a plain get/set
 * property with no checks, so null strings or a null Items list are stored as given.
 */
namespace SolroFen.Features.ExecutionHistory
{
	/// <summary>
	/// Base of the entries of an execution's Items. XmlSerializer writes and reads the derived
	/// entries through a ScriptItem reference only when they are listed here.
	/// </summary>
	[System.Xml.Serialization.XmlInclude(typeof(BatchErrorMessageInfo))]
	[System.Xml.Serialization.XmlInclude(typeof(ErrorMessageInfo))]
	[System.Xml.Serialization.XmlInclude(typeof(MessageInfo))]
	[System.Xml.Serialization.XmlInclude(typeof(BatchInfo))]
	public class ScriptItem
	{
	}
	/// <summary>
	/// Error entry with a description, a detailed message and a line number, which is 0 unless
	/// assigned.
	/// </summary>
	public class BatchErrorMessageInfo : ScriptItem
	{
		private string descriptionMessage;
		private string detailedMessage;
		private int line;
		public string DescriptionMessage
		{
			get
			{
				return descriptionMessage;
			}
			set
			{
				descriptionMessage = value;
			}
		}
		public string DetailedMessage
		{
			get
			{
				return detailedMessage;
			}
			set
			{
				detailedMessage = value;
			}
		}
		public int Line
		{
			get
			{
				return line;
			}
			set
			{
				line = value;
			}
		}
	}
	public class BatchInfo : ScriptItem
	{
		private int index;
		private string text;
		private int recordCount;
		/// <summary>
		/// Items stays null until set, and its entries round-trip only as the XmlInclude types
		/// declared on ScriptItem, which include BatchInfo, so batches can nest.
		/// </summary>
		private System.Collections.Generic.List<ScriptItem> items;
		/// <summary>
		/// False unless set, so a batch reads as not canceled by default.
		/// </summary>
		private bool canceled;
		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}
		public int RecordCount
		{
			get
			{
				return recordCount;
			}
			set
			{
				recordCount = value;
			}
		}
		public System.Collections.Generic.List<ScriptItem> Items
		{
			get
			{
				return items;
			}
			set
			{
				items = value;
			}
		}
		public bool Canceled
		{
			get
			{
				return canceled;
			}
			set
			{
				canceled = value;
			}
		}
	}
	/// <summary>
	/// Inherits the description, detailed message and line, and adds Type; XmlSerializer records
	/// the derived type to tell it apart from a plain BatchErrorMessageInfo.
	/// </summary>
	public class ErrorMessageInfo : BatchErrorMessageInfo
	{
		private string type;
		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}
	}
	/// <summary>
	/// Plain message entry with no line number; it shares only the DetailedMessage name with the
	/// error entries, not a base class.
	/// </summary>
	public class MessageInfo : ScriptItem
	{
		private string message;
		private string detailedMessage;
		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}
		public string DetailedMessage
		{
			get
			{
				return detailedMessage;
			}
			set
			{
				detailedMessage = value;
			}
		}
	}
}
