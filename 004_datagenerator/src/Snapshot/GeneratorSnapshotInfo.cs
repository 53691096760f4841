/*
 * Holds the connection details of one resource: category id, database name, server and connection
 * string, stored as plain fields without change notification.
 */
using System;

namespace Connections
{
	class ConnectionInfo
	{
		Guid categoryId;
		string database;
		string server;
		string connectionString;

		public Guid CategoryId { get => categoryId; set => categoryId = value; }
		public string Database { get => database; set => database = value; }
		public string GetServer()
		{
			return server;
		}

		public void SetServer(string value)
		{
			server = value;
		}
		public string ConnectionString { get => connectionString; set => connectionString = value; }
	}
}
