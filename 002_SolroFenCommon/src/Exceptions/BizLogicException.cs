/*
 * Exception type whose three constructors hand the base Exception no message, a message, or a
 * message with an inner exception.
 */
using System;

namespace SolroFen.Common.Exceptions
{
	public class BizLogicException : Exception
	{
		#region Constructors (3)

		// Public Constructors (3) 

		public BizLogicException()
			: base()
		{
		}

		public BizLogicException(string message)
			: base(message)
		{
		}

		public BizLogicException(string message, Exception inner)
			: base(message, inner)
		{
		}

		#endregion
	}
}
