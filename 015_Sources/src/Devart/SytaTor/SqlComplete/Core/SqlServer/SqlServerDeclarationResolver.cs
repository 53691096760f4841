/*
 * Resolves SQL Server declarations by adding behaviour to the base resolver. Column references
 * point at table sources, and CTE tables or DML aliases win among candidates. Source types gain
 * their schema or server owners. When normal resolution fails, a synonym gets a retry that uses
 * its own schema and database, followed by a fallback schema.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
    using System;
    using System.Collections.Generic;
    using Devart.SytaTor;
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.DeclarationRepository.SqlServer;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Search;
    using Devart.Shell;
    using Devart.Shell.Common;

    internal class SqlServerDeclarationResolver : DeclarationResolver
    {
        public SqlServerDeclarationResolver(IIocContainer container, ISqlCompleteEnvironmentDescriptor environment)
            : base(container, environment)
        {
        }

        protected override bool ResolveInternal(IDeclaration declaration, IDefaultNameMap defaultNames, IIncompletesStorage incompletes, bool force)
        {
            bool flag = base.ResolveInternal(declaration, defaultNames, incompletes, force);
            // Type is a bit set, so Contains also matches declarations flagged as synonym together
            // with other kinds. The synonym path runs only after the base attempt has failed.
            if (!flag && declaration.Type.Contains(DeclarationType.Synonym))
            {
                flag = ResolveSynonym((IDeclarationReference)declaration, defaultNames, incompletes);
            }

            return flag;
        }

        protected override BitSet GetReferencedType(IDeclarationReference reference)
        {
            // Columns and multi-columns are looked up among table-source declarations rather than
            // by their own type.
            if (((IDeclaration)reference).Type == DeclarationType.MultiColumn || ((IDeclaration)reference).Type == DeclarationType.Column)
            {
                return this.TypesTree.TableSourceTypes;
            }

            return base.GetReferencedType(reference);
        }

        protected override IDeclaration GetFitDeclaration(IDeclarationReference reference, IList<IDeclaration> candidates)
        {
            // If the reference can point at a CTE table or a DML alias, the first candidate of
            // exactly one of those types is chosen ahead of the base choice.
            if (this.IntersectionMasks(reference.ReferencedType, DeclarationType.CteTable | DeclarationType.DmlAlias))
            {
                foreach (IDeclaration candidate in candidates)
                {
                    if (candidate.Type == DeclarationType.CteTable || candidate.Type == DeclarationType.DmlAlias)
                    {
                        return candidate;
                    }
                }
            }

            return base.GetFitDeclaration(reference, candidates);
        }

        protected override BitSet GetSourceTypes(BitSet types)
        {
            // The owner types are built up from scratch. For example, types that include a
            // schema-level object add Schema, and server-level objects add LinkedServer and
            // Server.
            var sourceTypes = DeclarationType.None;
            if (this.IntersectionMasks(DeclarationType.SchemaLevelObjects, types))
            {
                sourceTypes |= DeclarationType.Schema;
            }

            if (this.IntersectionMasks(DeclarationType.ServerLevelObjects, types))
            {
                sourceTypes |= DeclarationType.LinkedServer | DeclarationType.Server;
            }

            // Base is asked only for the sources of the owner types just added, not of the input
            // types. The result is the input plus all these owners.
            sourceTypes |= base.GetSourceTypes(sourceTypes);
            return types | sourceTypes;
        }

        /// <summary>
        /// Retries a synonym with its parent schema and grandparent database as the current owners.
        /// If that fails, it tries once more with a fallback schema. It returns false when the
        /// referenced type is null.
        /// </summary>
        private bool ResolveSynonym(IDeclarationReference synonym, IDefaultNameMap defaultNames, IIncompletesStorage incompletes)
        {
            bool resolved = false;
            if (synonym.ReferencedType != null)
            {
                var schemaName = ((IDeclaration)synonym)?.Parent?.Name;
                var databaseName = ((IDeclaration)synonym)?.Parent?.Parent?.Name;
                // The default-name map is cloned so that the synonym's owners never change the
                // caller's map.
                var ownerMap = (IDefaultNameMap)((ICloneable)defaultNames).Clone();
                if (!string.IsNullOrEmpty(schemaName))
                {
                    ownerMap.SetCurrentOwner(DeclarationType.Schema, schemaName);
                }

                if (!string.IsNullOrEmpty(databaseName))
                {
                    ownerMap.SetCurrentOwner(DeclarationType.Database, databaseName);
                }

                // The current owners are read from the original map, because the clone has already
                // been overwritten.
                var currentSchema = defaultNames.GetCurrentOwner(DeclarationType.Schema);
                var currentDatabase = defaultNames.GetCurrentOwner(DeclarationType.Database);

                if (!(resolved = base.FillReference(synonym, ownerMap, incompletes)))
                {
                    string fallbackSchema = null;
                    // A synonym in another database retries with "dbo". A synonym in the current
                    // database but another schema retries with the current schema. For example, a
                    // synonym in schema hr with current schema dbo first tries hr, then dbo. A
                    // null database name counts as different when a current database is set.
                    if (databaseName != currentDatabase)
                    {
                        fallbackSchema = "dbo";
                    }
                    else if (schemaName != currentSchema)
                    {
                        fallbackSchema = currentSchema;
                    }

                    if (!string.IsNullOrEmpty(fallbackSchema))
                    {
                        ownerMap.SetCurrentOwner(DeclarationType.Schema, fallbackSchema);
                        return base.FillReference(synonym, ownerMap, incompletes);
                    }
                }
            }

            return resolved;
        }
    }
}
