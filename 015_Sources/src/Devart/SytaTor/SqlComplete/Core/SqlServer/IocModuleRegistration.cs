/*
 * Registers the SQL Server implementations of language-service and completion contracts with the
 * container builder. Most registrations map a concrete type to an interface or base class. The
 * view-model providers all share one interface and differ only by name. One registration depends
 * on whether a feature is available when Register runs.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.LanguageService;
    using Devart.SytaTor.SqlComplete.Core.Contexts;
    using Devart.SytaTor.SqlComplete.Core.ContextDetection;
    using Devart.SytaTor.SqlComplete.Core.Features.AutoFormat;
    using Devart.SytaTor.SqlComplete.Core.Features.Common;
    using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
    using Devart.SytaTor.SqlComplete.Core.Features.Common.Utils;
    using Devart.SytaTor.SqlComplete.Core.Features.Highlight;
    using Devart.SytaTor.SqlComplete.Core.Features.MemberList;
    using Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo;
    using Devart.SytaTor.SqlComplete.Core.Features.QuickInfo;
    using Devart.SytaTor.SqlComplete.Core.Features.Refactoring;
    using Devart.SytaTor.SqlComplete.Core.Features.SmartTag;
    using Devart.SytaTor.SqlComplete.Core.Search;
    using Devart.SytaTor.SqlComplete.Core.SyntaxContexts;
    using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common;
    using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common.Generators;
    using Devart.Shell;
    using ISqlCompleteViewModelProvider = Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.ISqlCompleteViewModelProvider;
    using NavigationViewModelProvider = Devart.SytaTor.SqlComplete.Core.SqlServer.SqlServerNavigationViewModelProvider;

    /// <summary>
    /// MS SQL Server specific services and object registration initialization.
    /// </summary>
    [IocRegistration]
    internal class IocModuleRegistration : IIocModuleRegistration
    {
        public void Register(IIocContainerBuilder builder)
        {
            // SqlServerLocalOwners is registered here under ILocalOwners and again below under
            // LocalOwners, so resolving either contract yields this class.
            builder.Register<SqlServerLocalOwners, ILocalOwners>();
            // The ContextDetection prefix picks the CodeContextsFactory from that namespace as the
            // factory.
            builder.RegisterSingletone<ContextDetection.CodeContextsFactory, ICodeContextsFactory>();
            builder.Register<SqlServerDeclarationResolver, IDeclarationResolver>();
            builder.Register<SqlServerSearchTreeBuilder, SearchTreeBuilder>();
            builder.Register<SqlServerLocalOwners, LocalOwners>();
            builder.Register<SqlServerDeclarationMembersSearchStrategy, DeclarationMembersSearchStrategy>();
            // Each line maps a SQL Server subclass onto its base type, so code that resolves the
            // base type gets the SQL Server behaviour.
            builder.Register<SqlServerSmartTagTextGenerator, SmartTagTextGenerator>();

            // The check happens once, at registration time. If "RefactorRename" is unavailable,
            // this module registers no IRefactoringEngine, and consumers must handle its absence.
            if (ServiceManager.Features.IsAvailable("RefactorRename"))
            {
                builder.Register<RefactoringEngine, IRefactoringEngine>();
            }

            // The remaining providers share ISqlCompleteViewModelProvider, so the string key is
            // the only thing that tells them apart. Renaming a key breaks any lookup by the old
            // name.
            builder.Register<SqlServerNameGenerator, NameGenerator>();
            builder.Register<SmartTagViewModelProvider, Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.ISqlCompleteViewModelProvider>("SmartTagViewModelProvider");
            // NavigationViewModelProvider is the using-alias for
            // SqlServerNavigationViewModelProvider declared at the top of this file.
            builder.Register<NavigationViewModelProvider, Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.ISqlCompleteViewModelProvider>("NavigationViewModelProvider");
            builder.Register<Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo.ParameterInfoViewModelProvider, Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.ISqlCompleteViewModelProvider>("ParameterInfoViewModelProvider");
            builder.Register<Devart.SytaTor.SqlComplete.Core.Features.MemberList.MemberListViewModelProvider, Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.ISqlCompleteViewModelProvider>("MemberListViewModelProvider");
            builder.Register<Devart.SytaTor.SqlComplete.Core.Features.QuickInfo.QuickInfoViewModelProvider, Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.ISqlCompleteViewModelProvider>("QuickInfoViewModelProvider");
            // The same QuickInfoViewModelProvider type is registered a second time, here as
            // IQuickInfoDataProvider, so it answers both contracts.
            builder.Register<Devart.SytaTor.SqlComplete.Core.Features.QuickInfo.QuickInfoViewModelProvider, Devart.SytaTor.SqlComplete.Core.Features.QuickInfo.IQuickInfoDataProvider>();
            builder.Register<Devart.SytaTor.SqlComplete.Core.Features.Highlight.HighlightViewModelProvider, Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.ISqlCompleteViewModelProvider>("HighlightViewModelProvider");
            builder.Register<Devart.SytaTor.SqlComplete.Core.Features.AutoFormat.AutoFormatViewModelProvider, Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.ISqlCompleteViewModelProvider>("AutoFormatViewModelProvider");
            builder.Register<SqlServerParameterInfoContentGenerator, Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo.IParameterInfoContentGenerator>();
            // From here on, the registrations go through RegisterSingletone rather than Register.
            builder.RegisterSingletone<SqlServerHighlightBlocksContainer, IHighlightBlocksContainer>();
            builder.RegisterSingletone<DeclarationMembersProvider, Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.IDeclarationMembersProvider>();
            builder.RegisterSingletone<SqlServerKeywordsPriorityManager, Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces.IKeywordsPriorityManager>();
            // Anything that resolves the general IComparer<ICompletionItem> contract receives
            // CompletionItemComparer.
            builder.RegisterSingletone<CompletionItemComparer, System.Collections.Generic.IComparer<Devart.SytaTor.ICompletionItem>>();
            builder.RegisterSingletone<DeclarationsPriorityManager, IDeclarationsPriorityManager>();
            builder.RegisterSingletone<SqlServerContextHelperFactory, IContextHelperFactory>();
        }
    }
}
