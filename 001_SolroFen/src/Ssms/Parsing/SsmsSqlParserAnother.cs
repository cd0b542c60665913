/*
 * Finds a parser assembly that is already loaded by its name, then hands the base SsmsSqlParser
 * the type names and the Parse entry point it reaches by reflection inside that assembly.
 */
using System;
using System.Linq;
using System.Reflection;
using SolroFen.Framework;

namespace SolroFen.Ssms.Parsing
{
	public class SsmsSqlParserAnother : SsmsSqlParser
	{
		private SsmsSqlParserAnother(Assembly parserAssembly)
			: base(parserAssembly)
		{
		}
		
		#region [Mandatory]
		
		public static ISqlParser CreateInstance()
		{
			ISqlParser parser = null;

			// Only assemblies already loaded into the current AppDomain are searched; when none
			// matches, CreateInstance returns null rather than throwing.
			var parserAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(e => e.GetName().Name == Resources.B("ы="));
			if (parserAssembly != null)
			{
				parser = new SsmsSqlParserAnother(parserAssembly);
			}

			return parser;
		}
		
		#endregion
		
		#region [Syntax specific]
		
		private Type GetParserType()
		{
			return ParserAssembly.GetType(Resources.B("ь="));
		}
		
		#endregion
		
		#region [Escape sequences]
		
		protected override string GetEscapeSequenceTypeName()
		{
			return Resources.B("ф=");
		}
		
		protected override string GetLocationTypeName()
		{
			return Resources.B("я=");
		}
		
		#endregion
		
		#region [Parse]
		
		protected override object Parse()
		{
			// Reflection picks the overload that takes a single string and invokes it as static,
			// with a null target and Content as its only argument.
			var parseMethod = GetParserType().GetMethod(Resources.B("ь="), new[] {typeof(string)});
			return parseMethod.Invoke(null, new object[] {Content});
		}
		
		#endregion
	}
}
