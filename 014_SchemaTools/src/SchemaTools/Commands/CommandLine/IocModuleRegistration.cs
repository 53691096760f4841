/*
 * Registers SQL Server schema-tool types with the IoC container. The first type argument is the
 * concrete class and the second is the type it is requested as; some classes are registered as
 * themselves. Two registrations also carry a name key.
 */
using Devart.SytaTor.ScriptExecution.SqlServer;
using Devart.SytaTor.SchemaTools;
using Devart.SytaTor.SchemaTools.SqlServer;
using Devart.SytaTor.SchemaTools.SqlServer.Wizards;
using Devart.Shell;
using App.SqlServer.Export;

namespace Devart.SytaTor.ScriptExecution.SqlServer {
    // Register for IoC
    [IocRegistration]

    public class IocModuleRegistration : IIocModuleRegistration {
        public void Register(IIocContainerBuilder builder) {
            builder.Register<RestoreOperation, Restore>();
            builder.Register<SqlServerSchemaExport, SchemaExport>();
            builder.Register<SqlExecuteScriptWizard, ExecuteScriptWizard>();
            // The name keys keep these two apart from other registrations against the same base
            // types.
            builder.Register<ExecuteCommandLineGenerator, BaseCommandLineGenerator>("ExecuteCommandLineGenerator");
            builder.Register<ExecuteCommandLineParameters, BaseCommandLineParameters>("ExecuteCommandLineParameters");
            builder.Register<SqlSchemaExportCmdEditorBuilder, SchemaExportCmdEditorBuilder>();
            builder.Register<SchemaImportCommandLineGenerator, SchemaImportCommandLineGenerator>();
            builder.Register<SchemaImportCmdEditorBuilder, SchemaImportCmdEditorBuilder>();
            builder.Register<SchemaImportCmdEditorModel, SchemaImportCmdEditorModel>();
            // Anyone asking for SchemaExportCommandLineGenerator gets the generator whose main
            // argument is "script".
            builder.Register<ScriptExportCommandLineGenerator, SchemaExportCommandLineGenerator>();
        }
    }
}
