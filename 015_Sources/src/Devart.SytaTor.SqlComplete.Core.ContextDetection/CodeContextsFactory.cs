namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Devart.Shell;
  using Devart.Shell.Common;
  using Devart.SytaTor.DeclarationRepository;
  using Devart.SytaTor.SqlComplete.Core.Contexts;

  public class CodeContextsFactory : ICodeContextsFactory
  {
    private static readonly List<KeyValuePair<Type, BitSet[]>> addedTypes = new List<KeyValuePair<Type, BitSet[]>>();
    private static readonly List<KeyValuePair<Type, BitSet>> removedTypes = new List<KeyValuePair<Type, BitSet>>();
    private readonly Dictionary<CodeContexts, ICodeContext> contexts = new Dictionary<CodeContexts, ICodeContext>();
    protected readonly IIocContainer container;

    public CodeContextsFactory(IIocContainer container)
    {
      this.container = container;
    }

    protected static void AddTypesToContext(Type contextType, BitSet types, BitSet ownersTypes = null)
    {
      addedTypes.Add(new KeyValuePair<Type, BitSet[]>(contextType, new[] { types, ownersTypes }));
    }

    protected static void RemoveTypesFromContext(Type contextType, BitSet types)
    {
      removedTypes.Add(new KeyValuePair<Type, BitSet>(contextType, types));
    }

    public ICodeContext GetContext(CodeContexts code)
    {
      ICodeContext context;
      lock (contexts)
      {
        if (!contexts.TryGetValue(code, out context))
        {
          context = CreateContext(code);
          foreach (KeyValuePair<Type, BitSet[]> added in addedTypes.Where(item => item.Key.IsInstanceOfType(context)))
            context.AddType(added.Value[0], added.Value[1]);
          foreach (KeyValuePair<Type, BitSet> removed in removedTypes.Where(item => item.Key.IsInstanceOfType(context)))
            context.RemoveTypes(removed.Value);
          contexts.Add(code, context);
        }
      }
      return (ICodeContext)context.Clone();
    }

    public virtual ICodeContext CreateContext(CodeContexts code)
    {
      switch (code)
      {
        case CodeContexts.Column:
          return new ColumnContext(code);
        case CodeContexts.ColumnExpression:
          return new ColumnExpressionContext(code);
        case CodeContexts.ColumnList:
          return new ColumnListContext(code);
        case CodeContexts.ConstantExpression:
          return new ConstantExpressionContext(code);
        case CodeContexts.CreateColumn:
          return new CreateColumnContext(code);
        case CodeContexts.DataType:
          return new DataTypeContext(code);
        case CodeContexts.DefaultValue:
          return new DefaultValueContext(code);
        case CodeContexts.DmlColumn:
          return new DmlColumnContext(code);
        case CodeContexts.DmlSelectList:
          return new DmlSelectListContext(code);
        case CodeContexts.Expression:
          return new ExpressionContext(code);
        case CodeContexts.ForeignTable:
          return new ForeignTableContext(code);
        case CodeContexts.GroupByColumn:
          return new GroupByContext(code);
        case CodeContexts.JoinCondition:
          return new JoinConditionContext(code);
        case CodeContexts.OrderBy:
          return new OrderByContext(code);
        case CodeContexts.Securable:
          return new SecurableContext(code);
        case CodeContexts.SelectColumn:
          return new SelectColumnContext(code);
        case CodeContexts.SelectExpression:
          return new SelectExpressionContext(code);
        case CodeContexts.SelectListExpression:
          return new SelectListExpressionContext(code);
        case CodeContexts.Set:
          return new SetContext(code);
        case CodeContexts.SetValue:
          return new SetValueContext(code);
        case CodeContexts.Synonym:
          return new SynonymCodeContext(code);
        case CodeContexts.Table:
          return new TableContext(code);
        case CodeContexts.TableColumn:
          return new TableColumnContext(code);
        case CodeContexts.TriggerOwner:
          return new TriggerOwnerContext(code);
        case CodeContexts.BuiltInFunction:
          return new BuiltInFunctionContext(code);
        default:
          return new CodeContext(code, DeclarationType.None);
      }
    }
  }
}
