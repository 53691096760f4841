/*
 * Builds SQL Server search trees from typed name input. It treats synonyms as typed objects and
 * adds database-level and schema-level child nodes after names that end at a server or database.
 * It drops table sources in join conditions and adds an extra database node, named by a fixed
 * marker string, for the search without a default schema.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.DeclarationRepository.SqlServer;
    using Devart.SytaTor.SqlComplete.Core.Contexts;
    using Devart.SytaTor.SqlComplete.Core.Search;
    using Devart.Shell;

    internal class SqlServerSearchTreeBuilder : SearchTreeBuilder
    {
        /// <summary>
        /// Names the database-level node built without a default schema. The name check in
        /// BuildDefaultOwnerSearchSubTree uses it to recognise that node.
        /// </summary>
        private const string NoDefaultSchemaName = "2C393F74-2B95-41A9-9854-71C8848697CB";

        public SqlServerSearchTreeBuilder(IIocContainer container)
            : base(container)
        {
        }

        protected override bool IsTypedObject(DbObjectType type)
        {
            return base.IsTypedObject(type) || type == DbObjectType.Synonym;
        }

        protected override bool VerifyInputName(BuilderContext context, SearchTreeNode node, TypesTreeNode typeNode, int level)
        {
            bool flag = base.VerifyInputName(context, node, typeNode, level);

            // This only runs after base accepts the name. The last input segment must be
            // non-empty, the node filter must include Server, and the owners must allow Database.
            // A database child node is then added for the results that lie below it.
            if (flag && typeNode.Type == DbObjectType.Server && !string.IsNullOrEmpty(context.InputName[context.InputName.Count - 1].Text)
                    && (node.TypeFilter & DbObjectType.Server) == DbObjectType.Server && (context.AllowedOwnersTypes & DbObjectType.Database) == DbObjectType.Database)
            {
                TypesTreeNode databaseNode = typeNode.FirstOrDefault(delegate (TypesTreeNode candidate)
                {
                    return candidate.Type == DbObjectType.Database;
                });

                // The child is added only when the database children and the allowed results share
                // at least one type.
                DbObjectType resultTypes = databaseNode.ChildrenMask & context.AllowedResultTypes;
                if (resultTypes != DbObjectType.Unknown)
                {
                    SearchTreeNode childNode = new SearchTreeNode(null, databaseNode.Type, false, false, false, false, resultTypes,
                        true);
                    node.Add(childNode);
                }
            }
            else if (flag && typeNode.Type == DbObjectType.Database && !string.IsNullOrEmpty(context.InputName[context.InputName.Count - 1].Text)
                    && (node.TypeFilter & DbObjectType.Database) == DbObjectType.Database && (context.AllowedOwnersTypes & DbObjectType.Schema) == DbObjectType.Schema)
            {
                TypesTreeNode schemaNode = typeNode.FirstOrDefault(candidate =>
                {
                    return candidate.Type == DbObjectType.Schema;
                });

                DbObjectType resultTypes = schemaNode.ChildrenMask & context.AllowedResultTypes;
                if (resultTypes != DbObjectType.Unknown)
                {
                    SearchTreeNode childNode = new SearchTreeNode(null, schemaNode.Type, false, false, true, false, resultTypes,
                        true);

                    node.Add(childNode);
                }
            }

            return flag;
        }

        protected override DbObjectType GetOwnersFilter(ICodeContext codeContext, IList<IDeclaration> owners)
        {
            var filter = base.GetOwnersFilter(codeContext, owners);
            foreach (var owner in owners)
            {
                // In a join condition, any owner that is a table source removes every table-source
                // type from the owner filter.
                if ((((DbObjectType)owner.Type) & DbObjectType.TableSource) != DbObjectType.Unknown && codeContext is JoinConditionContext)
                {
                    filter &= ~DbObjectType.TableSource;
                }
            }

            return filter;
        }

        protected override bool BuildDefaultOwnerSearchSubTree(string ownerName, BuilderContext context, SearchTreeNode node, TypesTreeNode typeNode, int level)
        {
            // With no input name, an ordinary schema node that allows schema-level results is
            // built straight away with an unnamed node, and the base path is bypassed. The
            // sentinel check keeps the no-schema node from entering here.
            if (context.InputName.Count == 0 && typeNode.Type == DbObjectType.Schema && (context.AllowedResultTypes & DbObjectType.SchemaLevelObjects) != DbObjectType.Unknown &&
                !node.Name.Equals(NoDefaultSchemaName))
            {
                var schemaResultTypes = typeNode.ChildrenMask & context.AllowedResultTypes;
                var hasSchemaResults = schemaResultTypes != DbObjectType.Unknown;
                SearchTreeNode schemaNode = new SearchTreeNode(null, typeNode.Type, false, false, hasSchemaResults, false, schemaResultTypes, true);
                return BuildSearchSubTree(context, node, schemaNode, typeNode, level);
            }

            var built = base.BuildDefaultOwnerSearchSubTree(ownerName, context, node, typeNode, level);
            if (typeNode.Type == DbObjectType.Database)
            {
                var databaseResultTypes = typeNode.ChildrenMask & context.AllowedResultTypes;
                // The sentinel node yields results only when nothing has been typed yet.
                var hasDatabaseResults = context.InputName.Count == 0 && databaseResultTypes != DbObjectType.Unknown;
                SearchTreeNode noSchemaNode = new SearchTreeNode(NoDefaultSchemaName, typeNode.Type, false, false, hasDatabaseResults, false, databaseResultTypes, false);
                // Built reports success if either the base subtree or the no-default-schema
                // subtree was built.
                built |= base.BuildSearchSubTree(context, node, noSchemaNode, typeNode, level);
            }

            return built;
        }
    }
}
