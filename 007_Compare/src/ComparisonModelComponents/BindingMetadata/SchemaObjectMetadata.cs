/*
 * Holds a standalone copy of a schema comparison object's name, type, include flag and sync
 * operation, filled in by an explicit cast from SchemaComparisonObject.
 */
using System;
using Devart.SytaTor.Compare;

namespace gVDj
{
	internal class SchemaObjectMetadata
	{
		private string name;

		private string type;

		private bool includeInScript;

		private SyncActions? operation;

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public bool IncludeInScript
		{
			get
			{
				return includeInScript;
			}
			set
			{
				includeInScript = value;
			}
		}

		public SyncActions? Operation
		{
			get
			{
				return operation;
			}
			set
			{
				operation = value;
			}
		}

		/// <summary>
		/// Reads each source property once, mapping Moniker to Name and ObjectType to Type, so
		/// later changes to the source object don't reach this copy.
		/// </summary>
		public static explicit operator SchemaObjectMetadata(SchemaComparisonObject a)
		{
			SchemaObjectMetadata c = new SchemaObjectMetadata
			{
				Name = a.Moniker,
				Type = a.ObjectType
			};
			c.IncludeInScript = a.IncludeInScript;
			c.Operation = a.Operation;
			return c;
		}
	}
}
