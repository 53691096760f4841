/*
 * Oracle objects page for schema export whose object selection control shows each object by its
 * plain Name.
 */
using Devart.SytaTor;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SchemaTools.Oracle
{
	internal class OracleSchemaExportObjectsPage : SchemaExportObjectsPage
	{
		public OracleSchemaExportObjectsPage(Devart.Shell.IWizard wizard)
			: base(wizard)
		{
			objectSelectControl.GetObjectNameFunc = (IDbObject obj) => obj.Name;
		}
	}
}
