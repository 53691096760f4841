/*
 * Produces execute command-line text for Oracle by writing the connection's database name as a
 * "schema" attribute, leaving all other attributes to the base generator.
 */
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.SchemaTools;

namespace Devart.SytaTor.SchemaTools.Oracle
{
  internal class OracleExecuteCommandLineGenerator: ExecuteCommandLineGenerator
  {


    public OracleExecuteCommandLineGenerator(Devart.Shell.IIocContainer container, ExecuteCommandLineParameters parameters) : base(container, parameters)
    {
    }






#pragma warning disable nullability


    protected override void AppendAttributeText(StringBuilder builder, string attributeName)
    {
      // Only "database" is rewritten, emitted as "schema" with the DatabaseName read from the
      // parameters; every other attribute name passes to the base unchanged.
      if (attributeName == "database")
        AppendFormatedAttributeText(builder, "schema", (Parameters as ConnectableCommandLineParameters).DatabaseName, false, false, false);
      else
        base.AppendAttributeText(builder, attributeName);
    }





#pragma warning restore nullability



  }
}
