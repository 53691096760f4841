/*
 * Maps each SQL Server code-context identifier to a new context object that carries the
 * declaration kinds that fit at that point in the code. The static constructor runs once, before
 * the class is first used, and adjusts the type sets the base factory keeps for several context
 * classes. CreateContext then switches on the identifier. Many cases build a plain CodeContext
 * from one, two or three DeclarationType flag sets, others build a dedicated context class, and a
 * few change the new object with AddType or SetProperty before returning it. Identifiers not
 * listed, and GroupByColumn, are first built by the base factory.
 */
using System;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.SytaTor.SqlComplete.Core.ContextDetection;
using Devart.SytaTor.SqlComplete.Core.Features.Common;
using Devart.SytaTor.SqlComplete.Core.SqlServer.ContextDetection;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts;
using Devart.Shell;
using Devart.Shell.Common;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.ContextDetection
{
    using CodeContexts = SytaTor.SqlComplete.CodeContexts;
    
    /// <summary>
    /// Has the same name as the class it extends, so the base is written with its full namespace.
    /// CreateContext overrides the base version and falls back to it for every identifier it does
    /// not handle itself.
    /// </summary>
    internal class CodeContextsFactory : SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory
    {
        /// <summary>
        /// The runtime runs this once, before the first instance is made or a static member is
        /// used, so these adjustments are in place before this class builds any context. Each call
        /// names a context class by Type and passes one or two DeclarationType sets built with
        /// bitwise OR, so one call can cover several declaration kinds.
        /// </summary>
        static CodeContextsFactory()
        {
            // SelectColumnContext gets CTE tables, schemas, table-valued functions and system
            // variables in its first set, and LinkedServer in its second. CorrelatedSelectColumn
            // below also builds a SelectColumnContext.
            AddTypesToContext(typeof(SelectColumnContext), DeclarationType.CteTable | DeclarationType.Schema | DeclarationType.TableValuedFunction | DeclarationType.SystemVariable,
                DeclarationType.LinkedServer);
            
            // DefaultValueContext gets schemas and system variables in its first set.
            AddTypesToContext(typeof(DefaultValueContext), DeclarationType.Schema | DeclarationType.SystemVariable);

            // SynonymCodeContext gets only Schema in its first set.
            AddTypesToContext(typeof(SynonymCodeContext), DeclarationType.Schema);
            // DmlSelectListContext gets linked servers and servers in its first set.
            AddTypesToContext(typeof(DmlSelectListContext), DeclarationType.LinkedServer | DeclarationType.Server);

            // Passes null for the first set, so this call supplies only Database, in the second
            // set, for DataTypeContext.
            AddTypesToContext(typeof(DataTypeContext), null, DeclarationType.Database);
            // ExpressionContext gets CLR data types in its first set.
            AddTypesToContext(typeof(ExpressionContext), DeclarationType.ClrDataType);
            
            // The removals come after all additions, so they act on the state the additions leave.
            // Here SelectColumnContext loses BuiltInTableFunction.
            RemoveTypesFromContext(typeof(SelectColumnContext), DeclarationType.BuiltInTableFunction);
            // DataTypeContext gets Database from the addition above and then loses it here. Keep
            // this call after that addition, so the removal applies to the set the addition
            // produced.
            RemoveTypesFromContext(typeof(DataTypeContext), DeclarationType.Database);
        }

        /// <summary>
        /// Keeps no state of its own and hands the container to the base factory.
        /// </summary>
        public CodeContextsFactory(IIocContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Each case handled here builds a new object with new, so a case can call AddType or
        /// SetProperty on it without touching a context returned by an earlier call. Identifiers
        /// without a case go to the base factory.
        /// </summary>
        public override ICodeContext CreateContext(CodeContexts code)
        {
            // Starts as null. Every branch assigns it, so the method returns null only if the base
            // factory does.
            ICodeContext context = null;

            // The order of cases has no effect on the result, because every case ends in break and
            // no identifier appears twice.
            switch (code)
            {
                case CodeContexts.AliasedFrom: 
                    context = new AliasedFromContext(code);
                    break;

                case CodeContexts.QuerySource: 
                    context = new QuerySourceContext(code);
                    break;

                case CodeContexts.PrimaryMemberExpression:
                    context = new PrimaryMemberExpressionContext(code);
                    break;
                    
                case CodeContexts.TryCatch: 
                    // TryCatch offers only variables and parameters. OutputVariable further down
                    // uses the same set.
                    context = new CodeContext(code, DeclarationType.Variable | DeclarationType.Parameter);
                    break;

                case CodeContexts.OverPartitionByColumns:
                    context = new OverClauseContext(code);
                    break;

                case CodeContexts.ForeachVariable:
                    context = new ForeachVariableContext(code);
                    break;

                case CodeContexts.LabelReference:
                    context = new LabelReferenceContext(code);
                    break;

                case CodeContexts.AnsiJoinAlias:
                    context = new AnsiJoinAliasContext(code);
                    break;

                case CodeContexts.SystemDataTypeArg:
                    context = new SystemDataTypeArgContext(code);
                    break;

                case CodeContexts.SystemDataTypeSchema:
                    context = new SystemDataTypeSchemaContext(code);
                    break;

                case CodeContexts.SystemDataType:
                    context = new SystemDataTypeNameContext(code);
                    break;

                case CodeContexts.ClrDataType: 
                    // ClrDataType offers tables, views, schemas and databases in one set.
                    // DeleteObject and ObjectName build the same set.
                    context = new CodeContext(code, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database);
                    break;

                // FullIntoClause falls through to IntoClause's body. Both get a FullIntoContext
                // built with the identifier actually passed in, so the object still records which
                // of the two was matched.
                case CodeContexts.FullIntoClause: 
                case CodeContexts.IntoClause: 
                    context = new FullIntoContext(code);
                    break;

                case CodeContexts.CtePrefix: 
                    context = new CteContext(code);
                    break;

                case CodeContexts.LikeValue: 
                    context = new LikeValueContext(code);
                    break;

                case CodeContexts.OleDbSchemaRowset:
                    context = new OleDbSchemaRowsetContext(code);
                    break;

                case CodeContexts.TableResult: 
                    context = new TableResultContext(code);
                    break;

                case CodeContexts.FunctionResult: 
                    context = new FunctionResultContext(code);
                    break;

                case CodeContexts.DeleteObject: 
                    context = new CodeContext(code, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.LinkedServerArgList:
                    // The first set holds only Column and the second holds table, view, schema and
                    // database. CodeContext.TypesTree.TableSourceTypes is passed as a third
                    // argument. ForeignKeyColumn has the same first two sets but passes Table and
                    // View as its third argument instead.
                    context = new CodeContext(code, DeclarationType.Column, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, CodeContext.TypesTree.TableSourceTypes);
                    break;

                case CodeContexts.ParameterAlter: 
                    context = new ParameterAlterContext(code);
                    break;

                case CodeContexts.SetOwnerTo: 
                    context = new SetOwnerContext(code);
                    break;

                case CodeContexts.ObjectReferences: 
                    context = new PrimaryExpressionDmlContext(code);
                    break;

                case CodeContexts.Property:
                    // Property and DatabaseProperty build the same class. Only DatabaseProperty
                    // passes Database as an extra argument.
                    context = new Features.CodeCompletion.PropertyContext(code);
                    break;

                case CodeContexts.DatabaseProperty:
                    context = new Features.CodeCompletion.PropertyContext(code, DeclarationType.Database);
                    break;

                case CodeContexts.SetOwnerToObject: 
                    // SetOwnerToObject offers tables, schemas and databases but, unlike
                    // ObjectName, no views.
                    context = new CodeContext(code, DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.NewUserLogin: 
                    // NewUserLogin and ColumnPassword both offer only logins.
                    context = new CodeContext(code, DeclarationType.Login);
                    break;

                case CodeContexts.ObjectOwner: 
                    // ObjectOwnerContext takes the flag set as a constructor argument rather than
                    // choosing it itself.
                    context = new ObjectOwnerContext(code, DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.ServerRoleMember: 
                    context = new ServerRoleMemberContext(code);
                    break;

                case CodeContexts.BaseTypeSchema: 
                    context = new BaseTypeSchemaContext(code);
                    break;

                case CodeContexts.BaseTypeName: 
                    context = new BaseTypeNameContext(code);
                    break;

                case CodeContexts.ColumnName: 
                    // Offers columns together with databases, schemas and tables in one set.
                    // TableList reuses this case.
                    context = new CodeContext(code, DeclarationType.Column | DeclarationType.Database | DeclarationType.Schema | DeclarationType.Table);
                    break;

                case CodeContexts.TableList:
                    // Calls this override, not the base, with ColumnName. The ColumnName case does
                    // not call back, so the recursion stops after one level. The object returned
                    // is created with ColumnName, not TableList, as its identifier.
                    context = CreateContext(CodeContexts.ColumnName);
                    // Adds Variable to the first set and Database to the second on the object the
                    // ColumnName case built.
                    context.AddType(DeclarationType.Variable, DeclarationType.Database);
                    break;

                case CodeContexts.ServerVariable: 
                    context = new ServerVariableContext(code);
                    break;

                case CodeContexts.XmlSchemaCollectionSchema: 
                    // Uses the ObjectTypeSecondStageContext constructor without a numeric
                    // argument, like ObjectTypeSchema and the ObjectTypeTable family below.
                    context = new ObjectTypeSecondStageContext(code, DeclarationType.XmlSchemaCollection | DeclarationType.Schema);
                    break;

                case CodeContexts.ObjectExists: 
                    context = new ObjectExistsContext(code);
                    break;

                case CodeContexts.DmlGroupByList: 
                    context = new DmlGroupByListContext(code);
                    break;

                case CodeContexts.ConstraintProperty: 
                    context = new ConstraintPropertyContext(code);
                    break;

                case CodeContexts.CreateUser: 
                    context = new CreateUserContext(code);
                    break;

                case CodeContexts.ForceNotForReplication: 
                    // The first set holds tables and schemas, and the second holds schemas and
                    // databases.
                    context = new CodeContext(code, DeclarationType.Table | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.FunctionName: 
                    // FunctionName offers scalar and table-valued functions plus schemas in one
                    // set, with no second set.
                    context = new CodeContext(code, DeclarationType.Function | DeclarationType.TableValuedFunction | DeclarationType.Schema);
                    break;

                case CodeContexts.ServiceProgram: 
                    // ServiceProgram follows the two-set pattern used by TableFunctionName,
                    // Default, Rule and Sequence: the object kind plus Schema first, and Schema
                    // plus Database second. ServiceProgram also adds Database to its first set.
                    context = new CodeContext(code, DeclarationType.Procedure | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.TableFunctionName: 
                    context = new CodeContext(code, DeclarationType.TableValuedFunction | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.SuggestionListBody:
                    context = new SuggestionListBodyContext(code);
                    break;

                case CodeContexts.ModuleOption: 
                    context = new ModuleOptionContext(code);
                    break;

                case CodeContexts.VarName:
                    // VarName offers variables, parameters, cursor variables, cursor parameters
                    // and ChangeSourceFunction entries.
                    context = new CodeContext(code, DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.CursorVariable | DeclarationType.CursorParameter |
                                DeclarationType.ChangeSourceFunction);
                    break;

                case CodeContexts.FunctionBodyName:
                    context = new FunctionBodyExecuteContext(code);
                    break;

                case CodeContexts.ObjectTypeProcedureSchema:
                    // Procedures, functions, views and triggers each get an
                    // ObjectTypeSecondStageContext for the schema identifier and an
                    // ObjectTypeThirdStageContext for the name identifier. Both take the argument
                    // 4 and the same flags, so when one of a pair changes, keep the other in step.
                    context = new ObjectTypeSecondStageContext(code, 4, DeclarationType.Procedure);
                    break;

                case CodeContexts.ObjectTypeProcedureName:
                    context = new ObjectTypeThirdStageContext(code, 4, DeclarationType.Procedure);
                    break;

                case CodeContexts.ObjectTypeFunctionSchema:
                    // Functions here always include table-valued functions, matching FunctionName
                    // and ObjectTypeFunction.
                    context = new ObjectTypeSecondStageContext(code, 4, DeclarationType.Function | DeclarationType.TableValuedFunction);
                    break;

                case CodeContexts.ObjectTypeFunctionName:
                    context = new ObjectTypeThirdStageContext(code, 4, DeclarationType.Function | DeclarationType.TableValuedFunction);
                    break;

                case CodeContexts.ObjectTypeViewSchema:
                    context = new ObjectTypeSecondStageContext(code, 4, DeclarationType.View);
                    break;

                case CodeContexts.ObjectTypeViewName:
                    context = new ObjectTypeThirdStageContext(code, 4, DeclarationType.View);
                    break;

                case CodeContexts.ObjectTypeTriggerSchema:
                    // Triggers here always include DDL triggers, as in the Trigger and
                    // TriggerSchema cases.
                    context = new ObjectTypeSecondStageContext(code, 4, DeclarationType.Trigger | DeclarationType.DdlTrigger);
                    break;

                case CodeContexts.ObjectTypeTriggerName:
                    context = new ObjectTypeThirdStageContext(code, 4, DeclarationType.Trigger | DeclarationType.DdlTrigger);
                    break;

                case CodeContexts.ObjectTypes: 
                    context = new ObjectTypesContext(code);
                    break;

                case CodeContexts.ObjectTypeSchema: 
                    // ObjectTypeSchema passes tables and databases with no numeric argument,
                    // unlike the schema cases above that pass 4.
                    context = new ObjectTypeSecondStageContext(code, DeclarationType.Table | DeclarationType.Database);
                    break;

                case CodeContexts.TableChildColumn: 
                    // The four TableChild cases build the same class and differ only in the flags
                    // passed: columns, constraints with indexes, check constraints with foreign
                    // keys, and triggers.
                    context = new TableChildContext(code, DeclarationType.Column);
                    break;

                case CodeContexts.TableChildIndex: 
                    context = new TableChildContext(code, DeclarationType.Constraints | DeclarationType.Index);
                    break;

                case CodeContexts.TableChildConstraint: 
                    context = new TableChildContext(code, DeclarationType.CheckConstraint | DeclarationType.ForeignKey);
                    break;

                case CodeContexts.TableChildTrigger: 
                    context = new TableChildContext(code, DeclarationType.Trigger);
                    break;

                case CodeContexts.ObjectTypeTable: 
                    // ObjectTypeTable, ObjectTypeProcedure, ObjectTypeFunction and ObjectTypeView
                    // use the constructor without the numeric argument, each with a single object
                    // kind.
                    context = new ObjectTypeSecondStageContext(code, DeclarationType.Table);
                    break;

                case CodeContexts.ObjectTypeProcedure: 
                    context = new ObjectTypeSecondStageContext(code, DeclarationType.Procedure);
                    break;

                case CodeContexts.ObjectTypeFunction: 
                    context = new ObjectTypeSecondStageContext(code, DeclarationType.Function | DeclarationType.TableValuedFunction);
                    break;

                case CodeContexts.ObjectTypeView: 
                    context = new ObjectTypeSecondStageContext(code, DeclarationType.View);
                    break;

                case CodeContexts.GotoLabel: 
                    context = new CodeContext(code, DeclarationType.Label);
                    break;

                case CodeContexts.OutputVariable: 
                    context = new CodeContext(code, DeclarationType.Variable | DeclarationType.Parameter);
                    break;

                case CodeContexts.BackupFile: 
                    context = new BackupFileContext(code);
                    break;

                case CodeContexts.VarType: 
                    // VarType and ExceptionVarType build the same class. Only VarType then adds
                    // schemas and CLR data types to the first set and Database to the second, so
                    // ExceptionVarType gets fewer entries.
                    context = new SystemDataTypeContext(code);
                    context.AddType(DeclarationType.Schema | DeclarationType.ClrDataType, DeclarationType.Database);
                    break;

                case CodeContexts.ExceptionVarType: 
                    context = new SystemDataTypeContext(code);
                    break;

                case CodeContexts.ReturningVarType: 
                    // ReturningVarType uses SqlSystemDataTypeContextLimited rather than
                    // SystemDataTypeContext.
                    context = new SqlSystemDataTypeContextLimited(code);
                    break;

                case CodeContexts.Role: 
                    context = new CodeContext(code, DeclarationType.Role);
                    break;

                case CodeContexts.ApplicationRole: 
                    // ApplicationRole, like Contract, MessageType, Route, Service, User and
                    // UserOrRole, puts Database only in the second set.
                    context = new CodeContext(code, DeclarationType.ApplicationRole, DeclarationType.Database);
                    break;

                case CodeContexts.Assembly: 
                    context = new CodeContext(code, DeclarationType.Assembly);
                    break;

                case CodeContexts.AsymmetricKey: 
                    context = new CodeContext(code, DeclarationType.AsymmetricKey);
                    break;

                case CodeContexts.BrokerPriority: 
                    context = new CodeContext(code, DeclarationType.BrokerPriority);
                    break;

                case CodeContexts.Certificate: 
                    context = new CodeContext(code, DeclarationType.Certificate);
                    break;

                case CodeContexts.Contract: 
                    context = new CodeContext(code, DeclarationType.Contract, DeclarationType.Database);
                    break;

                case CodeContexts.Credential: 
                    context = new CodeContext(code, DeclarationType.Credential);
                    break;

                case CodeContexts.CryptographicProvider: 
                    context = new CodeContext(code, DeclarationType.CryptographicProvider);
                    break;

                case CodeContexts.AuditSpecification: 
                    context = new CodeContext(code, DeclarationType.AuditSpecification);
                    break;

                case CodeContexts.Default: 
                    context = new CodeContext(code, DeclarationType.Default | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.Endpoint: 
                    context = new CodeContext(code, DeclarationType.Endpoint);
                    break;

                case CodeContexts.EventNotification: 
                    context = new CodeContext(code, DeclarationType.EventNotification);
                    break;

                case CodeContexts.EventSession: 
                    context = new CodeContext(code, DeclarationType.EventSession);
                    break;

                case CodeContexts.Queue: 
                    // Queue offers queues, schemas and databases in one set, with no second set.
                    context = new CodeContext(code, DeclarationType.Queue | DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.FulltextCatalog: 
                    context = new CodeContext(code, DeclarationType.FulltextCatalog);
                    break;

                case CodeContexts.FulltextStoplist: 
                    context = new CodeContext(code, DeclarationType.FulltextStoplist, DeclarationType.Database);
                    break;

                case CodeContexts.FulltextStoplistDatabase: 
                    // FulltextStoplistDatabase puts Database in the first set together with
                    // stoplists. FulltextStoplist passes Database as the separate second set.
                    context = new CodeContext(code, DeclarationType.FulltextStoplist | DeclarationType.Database);
                    break;

                case CodeContexts.Index: 
                    // Index uses three sets: indexes; then schema, database, table and view; then
                    // table and view. Statistic has the same shape but also lists statistics in
                    // its first set.
                    context = new CodeContext(code, DeclarationType.Index, DeclarationType.Schema | DeclarationType.Database | DeclarationType.Table | DeclarationType.View, DeclarationType.Table | DeclarationType.View);
                    break;

                case CodeContexts.FulltextIndex: 
                    context = new FulltextIndexContext(code);
                    break;

                case CodeContexts.ObjectName:
                    context = new CodeContext(code, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.ForeignKeyColumn: 
                    context = new CodeContext(code, DeclarationType.Column, DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table | DeclarationType.View);
                    break;

                case CodeContexts.TableOrViewName: 
                    context = new BaseTypeNameContext(code);
                    // AddType reads OwnersTypeFilter from the BaseTypeNameContext that was just
                    // built, so tables and views are added with whatever second set that
                    // constructor set up. This call must follow construction.
                    context.AddType(DeclarationType.Table | DeclarationType.View, context.OwnersTypeFilter);
                    break;

                case CodeContexts.BuiltInFunction: 
                    // Passes KeywordFilter.ExcludeFunction where other cases pass a second
                    // DeclarationType set.
                    context = new CodeContext(code, DeclarationType.BuiltInFunction, KeywordFilter.ExcludeFunction);
                    // The property key is a plain string, so a misspelled key is not caught at
                    // compile time.
                    context.SetProperty("ParameterInfoAllowed", true);
                    break;

                case CodeContexts.Statistic: 
                    context = new CodeContext(code, DeclarationType.Statistic | DeclarationType.Index, DeclarationType.View | DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table | DeclarationType.View);
                    break;

                case CodeContexts.TableObject: 
                    context = new CodeContext(code, DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.PartitionSchemeOrFileGroup: 
                    context = new CodeContext(code, DeclarationType.PartitionScheme | DeclarationType.FileGroup, DeclarationType.Database);
                    break;

                case CodeContexts.FileGroup: 
                    context = new CodeContext(code, DeclarationType.FileGroup, DeclarationType.Database);
                    break;

                case CodeContexts.ColumnPassword: 
                    context = new CodeContext(code, DeclarationType.Login);
                    break;

                case CodeContexts.MessageType: 
                    context = new CodeContext(code, DeclarationType.MessageType, DeclarationType.Database);
                    break;

                case CodeContexts.PartitionFunction: 
                    context = new CodeContext(code, DeclarationType.PartitionFunction);
                    break;

                case CodeContexts.PartitionScheme: 
                    context = new CodeContext(code, DeclarationType.PartitionScheme);
                    break;

                case CodeContexts.RemoteServiceBinding: 
                    context = new CodeContext(code, DeclarationType.RemoteServiceBinding);
                    break;

                case CodeContexts.ResourcePool: 
                    context = new CodeContext(code, DeclarationType.ResourcePool);
                    break;

                case CodeContexts.Route: 
                    context = new CodeContext(code, DeclarationType.Route, DeclarationType.Database);
                    break;

                case CodeContexts.Rule: 
                    context = new CodeContext(code, DeclarationType.Rule | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.ServerAudit: 
                    context = new CodeContext(code, DeclarationType.ServerAudit);
                    break;

                case CodeContexts.ServerAuditSpecification: 
                    context = new CodeContext(code, DeclarationType.ServerAuditSpecification);
                    break;

                case CodeContexts.Service: 
                    context = new CodeContext(code, DeclarationType.Service, DeclarationType.Database);
                    break;

                case CodeContexts.Sequence: 
                    context = new CodeContext(code, DeclarationType.Sequence | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.SequenceObject: 
                    context = new CodeContext(code, DeclarationType.Sequence | DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.SignatureObject: 
                    context = new CodeContext(code, DeclarationType.Function | DeclarationType.TableValuedFunction | DeclarationType.Procedure | DeclarationType.Trigger | DeclarationType.DdlTrigger | DeclarationType.Assembly | DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.UpdateStatisticsObject: 
                    // UpdateStatisticsObject also lists synonyms in both of its first two sets,
                    // which Statistic does not.
                    context = new CodeContext(code, DeclarationType.Statistic | DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema, DeclarationType.Synonym | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database, DeclarationType.Table | DeclarationType.View);
                    break;

                case CodeContexts.SymmetricKey: 
                    context = new CodeContext(code, DeclarationType.SymmetricKey);
                    break;

                case CodeContexts.ObjectIdentifier: 
                    // ObjectIdentifier has the widest single set in this method. It covers user
                    // and built-in functions, table functions, procedures, tables, views, schemas,
                    // databases, linked servers and servers.
                    context = new CodeContext(code, DeclarationType.Table | DeclarationType.View | DeclarationType.Function | DeclarationType.TableValuedFunction | DeclarationType.Procedure | DeclarationType.BuiltInFunction | DeclarationType.BuiltInTableFunction | DeclarationType.Schema | DeclarationType.Database | DeclarationType.LinkedServer | DeclarationType.Server);
                    break;

                case CodeContexts.Trigger: 
                    context = new CodeContext(code, DeclarationType.Trigger | DeclarationType.DdlTrigger | DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.TriggerSchema: 
                    // TriggerSchema differs from Trigger by moving Database out of the first set
                    // into a second set together with Schema.
                    context = new CodeContext(code, DeclarationType.Trigger | DeclarationType.DdlTrigger | DeclarationType.Schema, DeclarationType.Database | DeclarationType.Schema);
                    break;

                case CodeContexts.UserDefinedType: 
                    context = new Features.CodeCompletion.UserTypeContext(code);
                    break;

                case CodeContexts.User: 
                    context = new CodeContext(code, DeclarationType.User, DeclarationType.Database);
                    break;

                case CodeContexts.ViewResult: 
                    context = new CodeContext(code, DeclarationType.View | DeclarationType.Schema | DeclarationType.Database);
                    break;

                case CodeContexts.WorkloadGroup: 
                    context = new CodeContext(code, DeclarationType.WorkloadGroup);
                    break;

                case CodeContexts.AvailabilityGroup: 
                    context = new CodeContext(code, DeclarationType.AvailabilityGroup);
                    break;

                case CodeContexts.SearchPropertyList: 
                    context = new CodeContext(code, DeclarationType.SearchPropertyList);
                    break;

                case CodeContexts.XmlSchemaCollection: 
                    context = new XmlSchemaCollectionContext(code);
                    break;

                case CodeContexts.XmlIndex: 
                    context = new XmlIndexContext(code);
                    break;

                case CodeContexts.DefaultConstraint: 
                    context = new DefaultConstraintContext(code);
                    break;

                case CodeContexts.DMV:
                    context = new SystemViewContext(code);
                    break;

                case CodeContexts.DbccPrimaryKeywords: 
                    context = new DbccOptionContext(code);
                    break;

                case CodeContexts.Attach:
                    context = new AttachContext(code);
                    break;

                case CodeContexts.CorrelatedSelectColumn: 
                    context = new SelectColumnContext(code);
                    // Builds the same type the static constructor adjusts for column selection,
                    // then sets CorrelatedLocalOwners to true. As with ParameterInfoAllowed, the
                    // key is a plain string.
                    context.SetProperty("CorrelatedLocalOwners", true);
                    break;

                case CodeContexts.VariableOrDatabase: 
                    context = new CodeContext(code, DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Database);
                    break;

                case CodeContexts.AggregateFunction: 
                    context = new AggregateFunctionContext(code);
                    break;

                case CodeContexts.OleDbProvider: 
                    context = new CodeContext(code, DeclarationType.SqlServerOleDbProvider);
                    break;

                case CodeContexts.UserOrRole: 
                    context = new CodeContext(code, DeclarationType.User | DeclarationType.Role, DeclarationType.Database);
                    break;

                case CodeContexts.LinkedServerObject: 
                    // LinkedServerObject offers databases, schemas, tables, views and linked
                    // servers in one set, with no second set.
                    context = new CodeContext(code, DeclarationType.Database | DeclarationType.Schema | DeclarationType.Table | DeclarationType.View | DeclarationType.LinkedServer);
                    break;

                case CodeContexts.GroupByColumn:
                    // Lets the base factory build GroupByColumn, then casts the result to
                    // GroupByContext. The cast throws InvalidCastException if the base returns
                    // another type, so this case needs the base to build a GroupByContext.
                    // AllowedKeywords is then replaced with a one-element array, which drops
                    // whatever the base had set.
                    context = base.CreateContext(code);
                    ((GroupByContext)context).AllowedKeywords = new[]{971};
                    break;
                    
                default: 
                    // Every identifier without its own case gets exactly what the base factory
                    // builds. Adding a case above replaces the base behaviour for that identifier.
                    context = base.CreateContext(code);
                    break;
            }
            return context;
        }
    }
}
