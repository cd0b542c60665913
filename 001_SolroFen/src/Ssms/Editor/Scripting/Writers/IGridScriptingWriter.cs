/*
 * Declares a sink for text, with Write plus Release and Rollback to end it.
 */
using System;

using SolroFen.Commands;

namespace SolroFen.Ssms.Editor.Scripting.Writers
{
	public interface IGridScriptingWriter
	{
		void Write(String text);

		void Release();

		void Rollback();
	}
}
