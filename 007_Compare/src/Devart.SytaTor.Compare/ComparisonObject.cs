using System;
using System.Collections.Generic;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
  public class ComparisonObject<T> : IComparisonObject where T : class
  {
    private bool canIncludeInScript = true;
    private T source;
    private T target;
    private bool included;
    private bool includeInScript;

    public void Initialize(T source, T target, bool included)
    {
      this.source = source;
      this.target = target;
      this.included = included;
      this.includeInScript = included;
    }

    string IComparisonObject.TargetName
    {
      get { return ((IDbObject)(target ?? source)).Name; }
    }

    IList<string> IComparisonObject.ColumnNames
    {
      get { return new List<string>(); }
    }

    IDbObject IComparisonObject.Source
    {
      get { return (IDbObject)source; }
    }

    IDbObject IComparisonObject.Target
    {
      get { return (IDbObject)target; }
    }

    bool IComparisonObject.Unmapped
    {
      get { return source == null || target == null; }
    }

    bool IComparisonObject.IncludeInComparison
    {
      get { return included; }
      set { included = value; }
    }

    bool IComparisonObject.IncludeInScript
    {
      get { return includeInScript; }
      set { includeInScript = value; }
    }

    public event EventHandler CanIncludeInScriptChanged;

    public bool CanIncludeInScript
    {
      get { return canIncludeInScript; }
      set
      {
        if (canIncludeInScript == value)
          return;
        canIncludeInScript = value;
        CanIncludeInScriptChanged?.Invoke(this, EventArgs.Empty);
      }
    }
  }
}
