/*
 * Defines the code context for a routine call. It limits candidates to the declaration kinds in
 * allowedTypes and sets three context properties when it is constructed.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.SqlComplete.Core.Contexts;
    using Devart.Shell.Common;

    internal class RoutineCallContext : CodeContext
    {
        public RoutineCallContext(CodeContexts contexts)
            : base(contexts, allowedTypes)
        {
            SetProperty("AutoParenthesesSuppressed", true);
            SetProperty("ParameterInfoAllowed", true);
            SetProperty("AllowedSmartTag", 5);
        }

        /// <summary>
        /// Static initializers run before the first instance is built, so this set is ready when
        /// the constructor passes it to base.
        /// </summary>
        private static readonly BitSet allowedTypes = DeclarationType.Variable | DeclarationType.Parameter
            | DeclarationType.Function | DeclarationType.Procedure | DeclarationType.Synonym
            | DeclarationType.MappedStoredRoutine | DeclarationType.Schema | DeclarationType.Database
            | DeclarationType.LinkedServer | DeclarationType.Server;
    }
}
