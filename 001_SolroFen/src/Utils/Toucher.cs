/*
 * Touch takes any object and does nothing, and the class is marked Obsolete.
 */
using System;


namespace SolroFen.Utils
{
	[Obsolete("KILL class")]
	public static class Toucher
	{
		
		public static void Touch(Object who)
		{
			

		}
	}
}
