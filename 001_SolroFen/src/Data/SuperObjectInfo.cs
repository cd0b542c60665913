/*
 * Holds the identity of one database object as server, database, schema, object and name parts,
 * and builds a delimited multipart name from them at construction. The parts are stored by
 * position, and the public part properties read those slots.
 */
using System;
using System.ComponentModel;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo;
using SolroFen.Commands;
using SolroFen.Properties;
using SolroFen.SqlEditor;

namespace SolroFen.Data
{
	public class SuperObjectInfo
	{
		/// <summary>
		/// The constructor fixes the order: 0 server, 1 database, 2 schema, 3 object, 4 name.
		/// </summary>
		private readonly string[] _details;

		/// <summary>
		/// Browsable(false) hides the property from PropertyGrid-style views, while the unmarked
		/// Name, Schema, Database and Type stay visible.
		/// </summary>
		[Browsable(false)]
		public string Server { get { return _details[0]; } }

		[Browsable(false)]
		public string Object { get { return _details[3]; } }

		public string Name { get { return _details[4]; } }

		public string Schema { get { return _details[2]; } }

		public string Database { get { return _details[1]; } }

		[Browsable(false)]
		public string Identifier { get; private set; }

		[Browsable(false)]
		public string MultipartName { get; private set; }

		public string Type { get; private set; }

		[Browsable(false)]
		public string Urn { get; private set; }

		[Browsable(false)]
		public object InfoObject { get; private set; }

		public SuperObjectInfo(string server, string database, string schema, string obj, string name, string identifier, string urn, string type)
		{
			_details = new[]
			           {
			           	server,
			           	database,
			           	schema,
			           	obj,
			           	name
			           };

			Identifier = identifier;

			MultipartName = "";

			// Appends the first four parts in order and stops at the first empty one, so later
			// parts are dropped. For example, server S, database D and an empty schema give S,
			// separator, D, separator, then the name.
			for (int i = 0; i < 4; i++)
			{
				if (_details[i] == "")
				{
					break;
				}

				MultipartName = MultipartName + DbObjectScanner.DelimitIdentifierIfNeeded(_details[i], false) + Properties.Resources.DatabaseNameSeparator;
			}

			MultipartName = MultipartName + DbObjectScanner.DelimitIdentifierIfNeeded(Name, false);

			Urn = urn;
			Type = type;
		}
	}
}
