using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Studio;
using ICompletionItem = Devart.SytaTor.ICompletionItem;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.SqlComplete;
using Devart.SytaTor.SqlComplete.Core;
using Devart.SytaTor.SqlComplete.Core.ContextDetection;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.SytaTor.SqlComplete.Core.Features.Common;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;
using Devart.SytaTor.SqlComplete.Core.Features.Highlight;
using Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo;
using Devart.SytaTor.SqlComplete.Core.Features.QuickInfo;
using Devart.SytaTor.SqlComplete.Core.Features.Refactoring;
using Devart.SytaTor.SqlComplete.Core.Features.SmartTag;
using Devart.SytaTor.SqlComplete.Core.Search;
using Devart.SytaTor.SqlComplete.Core.SqlServer;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.MemberList;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.QuickInfo;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.SmartTag;
using Devart.SytaTor.SqlComplete.Core.SyntaxContexts;
using Xunit;

namespace Tests.SqlComplete
{
  public class SqlServerCompletionTests : IDisposable
  {
    private sealed class Environment : ISqlCompleteEnvironmentDescriptor
    {
      public Environment(IDefaultNameMap defaultOwners)
      {
        DefaultOwners = defaultOwners;
      }

      private IDefaultNameMap DefaultOwners { get; }

      public Guid FactoryId => Guid.Empty;

      public string ActiveScope => null;

      public IList<string> LegalScopes => new string[0];

      public IDefaultNameMap GetDefaultOwners(Point point) => DefaultOwners;
    }

    private readonly Declaration server = new Declaration(DeclarationType.Server, "SRV", null);
    private readonly Declaration main, sales, salesDbo, archive, orders;
    private readonly DefaultNameMap defaults = new DefaultNameMap(false);

    public SqlServerCompletionTests()
    {
      main = new Declaration(DeclarationType.Database, "Main", server);
      new Declaration(DeclarationType.Schema, "dbo", main);
      sales = new Declaration(DeclarationType.Database, "Sales", server);
      salesDbo = new Declaration(DeclarationType.Schema, "dbo", sales);
      archive = new Declaration(DeclarationType.Schema, "archive", sales);
      orders = new Declaration(DeclarationType.Table, "Orders", salesDbo);
      defaults.SetCurrentOwner(DeclarationType.Server, "SRV");
      defaults.SetCurrentOwner(DeclarationType.Database, "Main");
      defaults.SetCurrentOwner(DeclarationType.Schema, "dbo");
    }

    public void Dispose()
    {
      ServiceManager.UnloadAllServices(true);
    }

    private static IocContainer CreateContainer()
    {
      FeaturesService features = new FeaturesService();
      Devart.SytaTor.Features.SqlComplete.RegisterMiniToolFeatures(features);
      ServiceManager.RegisterService<IFeaturesService>(features);
      IocContainer container = new IocContainer();
      container.SetDefaultNativeContainer();
      new Devart.SytaTor.SqlComplete.Core.IocModuleRegistration().Register(container);
      new Devart.SytaTor.SqlComplete.Core.SqlServer.IocModuleRegistration().Register(container);
      return container;
    }

    [Fact]
    public void ShellRegistersEveryCompletionService()
    {
      List<object> services = null;
      TestHost.Run(() =>
      {
        IIocContainer container = ServiceManager.Container;
        SearchStrategyParameters parameters = new SearchStrategyParameters(new SyntaxContext(), new CodeContext(CodeContexts.None, DeclarationType.None), null, defaults, null, Point.Empty);
        services = new List<object>
        {
          container.Resolve<ILocalOwners>(), container.Resolve<ICodeContextsFactory>(), container.Resolve<IDeclarationResolver>(new Environment(defaults)),
          container.Resolve<SearchTreeBuilder>(), container.Resolve<LocalOwners>(), container.Resolve<DeclarationMembersSearchStrategy>(parameters),
          container.Resolve<SmartTagTextGenerator>(), container.Resolve<IRefactoringEngine>(), container.Resolve<NameGenerator>(),
          container.Resolve<IQuickInfoDataProvider>(), container.Resolve<IParameterInfoContentGenerator>(), container.Resolve<IHighlightBlocksContainer>(),
          container.Resolve<IDeclarationMembersProvider>(), container.Resolve<IKeywordsPriorityManager>(), container.Resolve<IComparer<ICompletionItem>>(),
          container.Resolve<IDeclarationsPriorityManager>(), container.Resolve<IContextHelperFactory>()
        };
        foreach (string name in new[] { "SmartTag", "Navigation", "ParameterInfo", "MemberList", "QuickInfo", "Highlight", "AutoFormat" })
          services.Add(container.Resolve<ISqlCompleteViewModelProvider>(name + "ViewModelProvider"));
      });

      Assert.Equal(new[] { "SqlServerLocalOwners", "CodeContextsFactory", "SqlServerDeclarationResolver", "SqlServerSearchTreeBuilder", "SqlServerLocalOwners",
        "SqlServerDeclarationMembersSearchStrategy", "SqlServerSmartTagTextGenerator", "RefactoringEngine", "SqlServerNameGenerator", "QuickInfoViewModelProvider",
        "SqlServerParameterInfoContentGenerator", "SqlServerHighlightBlocksContainer", "DeclarationMembersProvider", "SqlServerKeywordsPriorityManager",
        "CompletionItemComparer", "DeclarationsPriorityManager", "SqlServerContextHelperFactory", "SmartTagViewModelProvider", "SqlServerNavigationViewModelProvider",
        "ParameterInfoViewModelProvider", "MemberListViewModelProvider", "QuickInfoViewModelProvider", "HighlightViewModelProvider", "AutoFormatViewModelProvider" },
        services.Select(s => s.GetType().Name));
      Assert.Equal("Devart.SytaTor.SqlComplete.Core.SqlServer.ContextDetection", services[1].GetType().Namespace);
    }

    [Fact]
    public void CatalogueGivesSqlServerContextsWithTheirTypes()
    {
      ICodeContextsFactory factory = CreateContainer().Resolve<ICodeContextsFactory>();
      ISyntaxContext syntax = new SyntaxContext();
      DataTypeInfo integer = new DataTypeInfo("int");

      ICodeContext aggregates = factory.GetContext(CodeContexts.AggregateFunction);
      Assert.IsType<AggregateFunctionContext>(aggregates);
      Assert.True(aggregates.IsAllowed(new FunctionDeclaration(DeclarationType.BuiltInFunction, "COUNT", null, integer, "Aggregate"), syntax, Point.Empty));
      Assert.False(aggregates.IsAllowed(new FunctionDeclaration(DeclarationType.BuiltInFunction, "LEN", null, integer, "String"), syntax, Point.Empty));
      Assert.NotSame(aggregates, factory.GetContext(CodeContexts.AggregateFunction));

      ICodeContext returning = factory.GetContext(CodeContexts.ReturningVarType);
      Assert.True(returning.IsAllowed(new Declaration(DeclarationType.SystemDataType, "INT", null), syntax, Point.Empty));
      Assert.False(returning.IsAllowed(new Declaration(DeclarationType.SystemDataType, "XML", null), syntax, Point.Empty));

      ICodeContext dataType = factory.GetContext(CodeContexts.DataType);
      Assert.False(dataType.AllowedTypes.Contains(DeclarationType.Database));
      Assert.True(dataType.OwnersTypeFilter.Contains(DeclarationType.Database));
      ICodeContext selectColumn = factory.GetContext(CodeContexts.CorrelatedSelectColumn);
      Assert.False(selectColumn.AllowedTypes.Contains(DeclarationType.BuiltInTableFunction));
      Assert.True(selectColumn.AllowedTypes.Contains(DeclarationType.CteTable | DeclarationType.SystemVariable));
      Assert.True(selectColumn.OwnersTypeFilter.Contains(DeclarationType.LinkedServer));
      Assert.True(selectColumn.GetProperty<bool>("CorrelatedLocalOwners"));
      Assert.True(factory.GetContext(CodeContexts.TableList).AllowedTypes.Contains(DeclarationType.Column | DeclarationType.Variable));
      Assert.IsType<TableChildContext>(factory.GetContext(CodeContexts.TableChildIndex));
      Assert.True(factory.GetContext(CodeContexts.DatabaseProperty).AllowedTypes.Contains(DeclarationType.Database));
      Assert.Equal(new[] { 971 }, ((GroupByContext)factory.GetContext(CodeContexts.GroupByColumn)).AllowedKeywords);
    }

    [Fact]
    public void ContextClassesFilterXmlColumnsTableVariablesAndOutputParameters()
    {
      ISyntaxContext syntax = new SyntaxContext();
      Declaration table = new Declaration(DeclarationType.Table, "Docs", null);
      XmlColumnContext xml = new XmlColumnContext(CodeContexts.ColumnExpression);
      Assert.True(xml.IsAllowed(new TypedDeclaration(DeclarationType.Column, "Body", table, new DataTypeInfo("XML")), syntax, Point.Empty));
      Assert.False(xml.IsAllowed(new TypedDeclaration(DeclarationType.Column, "Id", table, new DataTypeInfo("int")), syntax, Point.Empty));

      TableReferenceContext tables = new TableReferenceContext(CodeContexts.TableSource);
      Assert.True(tables.IsAllowed(new TypedDeclaration(DeclarationType.Variable, "@rows", null, new DataTypeInfo("TABLE")), syntax, Point.Empty));
      Assert.False(tables.IsAllowed(new TypedDeclaration(DeclarationType.Variable, "@count", null, new DataTypeInfo("int")), syntax, Point.Empty));
      Assert.True(tables.IsAllowed(table, syntax, Point.Empty));

      QualifiedTypeSource outputs = new QualifiedTypeSource(CodeContexts.OutputVariable);
      Assert.True(outputs.IsAllowed(new ParameterDeclaration("@total", null, new DataTypeInfo("int"), ParameterDirection.Output), syntax, Point.Empty));
      Assert.False(outputs.IsAllowed(new ParameterDeclaration("@id", null, new DataTypeInfo("int"), ParameterDirection.Input), syntax, Point.Empty));
      Assert.False(outputs.IsAllowed(table, syntax, Point.Empty));
    }

    [Fact]
    public void ResolverRetriesASynonymOfAnotherDatabaseWithDbo()
    {
      IIocContainer container = CreateContainer();
      ReferenceDeclaration synonym = new ReferenceDeclaration(DeclarationType.Synonym, "OrdersSyn", archive, DeclarationType.Table, "Orders", Point.Empty);
      ReferenceDeclaration missing = new ReferenceDeclaration(DeclarationType.Synonym, "Gone", archive, DeclarationType.Table, "Invoices", Point.Empty);
      IncompletesStorage incompletes = new IncompletesStorage();
      IDeclarationResolver resolver = container.Resolve<IDeclarationResolver>(new Environment(defaults));

      Assert.True(resolver.Resolve(new Scope(server), synonym, defaults, incompletes));
      Assert.Same(orders, synonym.ReferencedDeclaration);
      Assert.False(resolver.Resolve(new Scope(server), missing, defaults, incompletes));
      Assert.True(incompletes.Contains(missing));
      Assert.Equal("dbo", defaults.GetCurrentOwner(DeclarationType.Schema));
    }

    [Fact]
    public void SearchAddsAnySchemaLevelUnderAnEnteredDatabase()
    {
      IIocContainer container = CreateContainer();
      ICodeContext context = container.Resolve<ICodeContextsFactory>().GetContext(CodeContexts.TableObject);
      List<CriteriaInfo> entered = new List<CriteriaInfo> { new CriteriaInfo("Sales") };
      Declaration mapped = new Declaration(DeclarationType.MappedTableValuedFunction, "fn_mapped", salesDbo);

      SearchTreeNode tree = container.Resolve<SearchTreeBuilder>().Build(context, entered, defaults, null);
      SearchTreeNode database = tree.Children.Single(n => n.Name == "SRV").Children.Single(n => n.Name == "Sales" && n.Type == DbObjectType.Database);
      SearchTreeNode anySchema = database.Children.Single();
      Assert.True(anySchema.IsAnyObjectOfType && anySchema.HasResults);
      Assert.Equal(DbObjectType.Schema, anySchema.Type);
      Assert.Equal(DbObjectType.Table, anySchema.TypeFilter & DbObjectType.Table);

      context.AddType(DeclarationType.MappedTableValuedFunction);
      SearchStrategyParameters parameters = new SearchStrategyParameters(new SyntaxContext("Sales"), context, entered, defaults,
        container.Resolve<ILocalOwners>(), Point.Empty);
      IList<IDeclaration> found = container.Resolve<DeclarationMembersSearchStrategy>(parameters).Search(new IScope[] { new Scope(server) }, null);
      Assert.Equal(new IDeclaration[] { salesDbo, orders, archive }, found);
    }

    [Fact]
    public void LocalOwnersHideARepeatedAliasAndAddTheSchemaOfAJoinedTable()
    {
      IIocContainer container = CreateContainer();
      ILocalOwners owners = container.Resolve<ILocalOwners>();
      Declaration first = new Declaration(DeclarationType.Alias, "o", null);
      Declaration repeated = new Declaration(DeclarationType.Alias, "o", null);
      Declaration history = new Declaration(DeclarationType.Table, "History", archive);
      owners.Add(first, 0);
      owners.AddCorrelated(repeated);
      Assert.True(owners.IsHidden(repeated));
      Assert.False(owners.IsHidden(first));

      owners.ScopeOwners = new List<IDeclaration> { orders, history };
      ICodeContext join = container.Resolve<ICodeContextsFactory>().GetContext(CodeContexts.JoinCondition);
      owners.UpdateLocalOwnersDependentOnContext(new SearchStrategyParameters(new SyntaxContext(), join,
        new List<CriteriaInfo> { new CriteriaInfo("arc") }, defaults, owners, Point.Empty));
      Assert.Equal(new IDeclaration[] { first, repeated, archive }, owners.GetAllOwners());
    }

    [Fact]
    public void NameGeneratorQualifiesAndQuotesAsSet()
    {
      IIocContainer container = CreateContainer();
      NameGenerator generator = container.Resolve<NameGenerator>();
      SqlServerCompleteOptionGroup options = (SqlServerCompleteOptionGroup)container.Resolve<SqlCompleteOptionGroup>();
      Declaration mainDbo = (Declaration)main.Children[0];
      Declaration mainSales = new Declaration(DeclarationType.Schema, "sales", main);
      Declaration linked = new Declaration(DeclarationType.LinkedServer, "LNK", null);
      Declaration remote = new Declaration(DeclarationType.Table, "Stock", new Declaration(DeclarationType.Schema, "dbo", new Declaration(DeclarationType.Database, "Depot", linked)));
      GenerationSettings plain = new GenerationSettings().Set("DefaultOwners", defaults);
      GenerationSettings partial = new GenerationSettings().Set("DefaultOwners", defaults).Set("QualificationType", QualificationType.Partial);
      GenerationSettings full = new GenerationSettings().Set("DefaultOwners", defaults).Set("QualificationType", QualificationType.Full);

      Assert.Equal("Customers", generator.GenerateDeclaration(new Declaration(DeclarationType.Table, "Customers", mainDbo), partial));
      Assert.Equal("sales.Leads", generator.GenerateDeclaration(new Declaration(DeclarationType.Table, "Leads", mainSales), partial));
      Assert.Equal("Sales.dbo.Orders", generator.GenerateDeclaration(orders, partial));
      Assert.Equal("SRV.Sales.dbo.Orders", generator.GenerateDeclaration(orders, full));
      Assert.Equal("LNK.Depot.dbo.Stock", generator.GenerateDeclaration(remote, full));
      Assert.Equal("#work", generator.GenerateDeclaration(new Declaration(DeclarationType.Table, "#work", mainSales), partial));
      Assert.Equal("[Order Details]", generator.GenerateDeclaration(new Declaration(DeclarationType.Table, "Order Details", mainDbo), plain));
      GenerationSettings afterServerAndDatabase = new GenerationSettings().Set("DefaultOwners", defaults)
        .Set("SearchCriteria", new List<CriteriaInfo> { new CriteriaInfo("SRV"), new CriteriaInfo("Sales") });
      Assert.Equal("dbo.Orders", generator.GenerateDeclaration(orders, afterServerAndDatabase));
      Assert.Equal("Loose", generator.GenerateDeclaration(new Declaration(DeclarationType.Table, "Loose", new Declaration(DeclarationType.Schema, "tmp", null)), afterServerAndDatabase));

      options.IncludeDefaultSchema = true;
      options.SetValue("TextCase_Variable", TextCase.Upper);
      Assert.Equal("dbo.Customers", generator.GenerateDeclaration(new Declaration(DeclarationType.Table, "Customers", mainDbo), partial));
      Assert.Equal("@ROWS", generator.GenerateDeclaration(new TypedDeclaration(DeclarationType.Variable, "@rows", null, new DataTypeInfo("table")), plain));
      options.QuoteIdentifiers = true;
      Assert.Equal("[dbo].[Customers]", generator.GenerateDeclaration(new Declaration(DeclarationType.Table, "Customers", mainDbo), partial));
    }

    [Fact]
    public void ContextHelperFactoryGivesSqlServerHelpersPerFeature()
    {
      IContextHelperFactory factory = CreateContainer().Resolve<IContextHelperFactory>();
      SqlServerMemberListContextHelper memberList = Assert.IsType<SqlServerMemberListContextHelper>(
        factory.CreateHelper(SqlCompleteFeature.CodeCompletion, new ContextHelperCreationSettings(true)));
      Assert.True(memberList.IsSelectionExists);
      Assert.IsType<SqlServerQuickInfoContextHelper>(factory.CreateHelper(SqlCompleteFeature.QuickInfo, new ContextHelperCreationSettings(false)));
      Assert.Equal(SqlCompleteFeature.Highlight, factory.CreateHelper(SqlCompleteFeature.Highlight, new ContextHelperCreationSettings(false)).Feature);
    }

    [Fact]
    public void DoubleColonIsStaticMemberAccess()
    {
      SqlSyntaxSchema schema = new SqlSyntaxSchema();
      SqlServerLookAheadComplexIdentifierState state = new SqlServerLookAheadComplexIdentifierState(schema);
      Assert.Equal(MemberModifier.Static, state.GetMemberModifier(schema.CreateToken("::"), RelativePosition.After, Point.Empty));
      Assert.Equal(MemberModifier.Instance, state.GetMemberModifier(schema.CreateToken("."), RelativePosition.After, Point.Empty));
    }

    [Fact]
    public void SmartTagDateTimeLiteralsFollowTheTypeFormats()
    {
      Assert.Equal("yyyy-MM-dd' 'HH:mm:ss.fffffff zzz", DateTimeHelper.GetDateTimeFormat("DATETIMEOFFSET"));
      Assert.Matches(@"^\d{2}:\d{2}:\d{2}\.\d{7}$", DateTimeHelper.GetNowDateTime("time"));
      Assert.Matches(@"^\d{2}:\d{2}:\d{2}$", DateTimeHelper.GetNowDateTimeShort("time"));
      Assert.Matches(@"^'\d{4}-\d{2}-\d{2}'$", CreateContainer().Resolve<SmartTagTextGenerator>().GenerateDateTime("date"));
      Assert.Throws<KeyNotFoundException>(() => DateTimeHelper.GetDateTimeFormat("varchar"));
    }
  }
}
