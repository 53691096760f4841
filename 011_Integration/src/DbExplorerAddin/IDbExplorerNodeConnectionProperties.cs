/*
 * Carries a node's connection settings and its place in the database tree (database, schema,
 * object name) as plain settable data. DbExplorerNode creates its own ConnectionProperties in its
 * constructor, and its Clone clones that holder as well, so a copied node never shares the
 * connection holder with its source.
 */
using System;
using Devart.SytaTor.Integration.Interfaces;

namespace Devart.SytaTor.Integration
{
	public class ConnectionProperties : IDbExplorerNodeConnectionProperties, ICloneable
	{
		public string ConnectionString { get; set; }
		public string InstanceName { get; set; }
		public string ServerName { get; set; }
		public string User { get; set; }
		public string Password { get; set; }
		public object UIConnection { get; set; }
		public bool IsAzure { get; set; }
		public ConnectionType Type { get; set; }

		#region ICloneable Members

		/// <summary>
		/// Copies each field by assignment. Strings are immutable, but UIConnection is an object
		/// reference, so the original and the copy point at the same UI connection object.
		/// </summary>
		public object Clone()
		{
			return new ConnectionProperties()
			{
				ConnectionString = this.ConnectionString,
				InstanceName = this.InstanceName,
				ServerName = this.ServerName,
				User = this.User,
				Password = this.Password,
				UIConnection = this.UIConnection,
				IsAzure = this.IsAzure,
				Type = this.Type
			};
		}

		#endregion
	}

	public class DbExplorerNode : IDbExplorerNode, ICloneable
	{
		public DbExplorerNode()
		{
			Connection = new ConnectionProperties();
		}

		public ConnectionProperties Connection { get; private set; }

		public string DatabaseName { get; set; }

		public string ObjectName { get; set; }

		public bool IsDatabaseNode { get; set; }

		public string SchemaName { get; set; }

		/// <summary>
		/// Explicit implementation gives interface callers the same instance as the public
		/// property, typed as the interface.
		/// </summary>
		IDbExplorerNodeConnectionProperties IDbExplorerNode.Connection
		{
			get { return Connection; }
		}

		#region ICloneable Members

		public object Clone()
		{
			return new DbExplorerNode()
			{
				Connection = (ConnectionProperties)Connection.Clone(),
				DatabaseName = this.DatabaseName,
				SchemaName = this.SchemaName,
				IsDatabaseNode = this.IsDatabaseNode,
				ObjectName = this.ObjectName
			};
		}

		#endregion
	}
}
