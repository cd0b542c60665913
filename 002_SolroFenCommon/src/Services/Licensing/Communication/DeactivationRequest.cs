using System.IO;
using SolroFen.Common.Utils.Serialization;

namespace SolroFen.Common.Services.Licensing.Communication
{
	/// <summary>
	/// Carries only the activation id, written as a fixed four-byte Int32.
	/// </summary>
	public class DeactivationRequest : IPersist
	{
		#region Property (1)

		public int ActivationId { get; set; }

		#endregion

		#region IPersist Members (2)

		// Public Methods (2) 

		/// <summary>
		/// Load state from input stream
		/// </summary>
		/// <param name="reader">Input stream</param>
		public void Load(BinaryReader reader)
		{
			// Must mirror Save, which writes only the Int32.
			ActivationId = reader.ReadInt32();
		}

		/// <summary>
		/// Save state to output stream
		/// </summary>
		/// <param name="writer">Output stream</param>
		public void Save(BinaryWriter writer)
		{
			writer.Write(ActivationId);
		}

		#endregion
	}
}
