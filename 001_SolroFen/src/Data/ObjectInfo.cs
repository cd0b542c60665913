/*
 * Immutable record of one database object: its name, URN, schema and type text, linked to its
 * database and, through that database, to its server. Every value is set once in the constructor
 * and only read afterwards.
 */
using System;

namespace SolroFen.Data
{
	public class ObjectInfo
	{
		private readonly ServerInfo _server;
		private readonly DatabaseInfo _database;
		private readonly string _name;
		private readonly string _urn;
		private readonly string _schema;
		private readonly string _type;

		public ServerInfo Server
		{
			get
			{
				return _server;
			}
		}

		public DatabaseInfo Database
		{
			get
			{
				return _database;
			}
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public string Urn
		{
			get
			{
				return _urn;
			}
		}

		public string Schema
		{
			get
			{
				return _schema;
			}
		}

		public string Type
		{
			get
			{
				return _type;
			}
		}

		public ObjectInfo(DatabaseInfo database, string name, string urn, string schema, string type)
		{
			// Server comes from the database, so database must not be null, and Server always
			// matches Database.Server.
			_server = database.Server;
			_database = database;
			_name = name;
			_urn = urn;
			_schema = schema;
			_type = type;
		}
	}
}
