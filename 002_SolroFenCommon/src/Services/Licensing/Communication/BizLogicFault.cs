/*
 * Data contract carrying a single Message string, serialized through its DataMember attribute.
 */
using System.Runtime.Serialization;

namespace SolroFen.Common.Services.Licensing.Communication
{
	[DataContract]
	public class BizLogicFault
	{
		#region Property (1)

		[DataMember]
		public string Message { get; set; }

		#endregion
	}
}
