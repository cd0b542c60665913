/*
 * Declares three object type groups: basic, extended and advanced, numbered 0 to 2.
 */
using System.Windows;
using System.Xml.Serialization;

using EnvDTE80;

using NLog;


namespace SolroFen.Data
{
	public enum ObjectTypeGroup
	{
		basic,
		extended,
		advanced
	}
}
