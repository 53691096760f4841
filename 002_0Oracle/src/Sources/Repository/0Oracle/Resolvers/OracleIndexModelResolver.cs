/*
 * Binds Oracle index models. A Parent reference links the index both ways with a same-named unique
 * key of its parent, and Index_PrimaryIndex is looked up by name among the parent's indexes.
 * Unresolved TargetColumns references go to the base column resolution, and all other references
 * go to the general base path. After resolution, a unique index marks its columns unique, and then
 * the base AfterResolve runs.
 */
using System;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.Oracle;
using Devart.Shell;

namespace Devart.SytaTor.Repository.Oracle
{
  internal class OracleIndexModelResolver : OracleServerModelResolver
  {
    public OracleIndexModelResolver(IIocContainer container, IObjectRepository repository)
      : base(container, repository)
    {
    }


    public override DbObjectType ModelType => DbObjectType.Index;


    protected override bool ResolveReference(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      if (reference.Description == "Parent")
        return ResolveRelatedKeyOfIndex(modelInfo);
      if (reference.Description == "Index_PrimaryIndex")
        return ResolvePrimaryIndex(modelInfo, reference);
      if (IsColumnReferences(reference))
        return base.ResolveColumnReferences(modelInfo, reference);
      return base.ResolveReference(modelInfo, reference);
    }


    protected override bool AfterResolve(BinderModelInfo modelInfo)
    {
      SetUniqueColumns(modelInfo);
      return base.AfterResolve(modelInfo);
    }


    private bool IsColumnReferences(IDbObjectReference reference)
    {
      // Only a reference that is still unresolved, whose type includes Column and is described as
      // TargetColumns counts; an already set Object goes down the general path.
      return reference.Object == null && reference.Type.Contains(DbObjectType.Column) && reference.Description == "TargetColumns";
    }


    private void SetUniqueColumns(BinderModelInfo modelInfo)
    {
      var index = (IIndexModel)modelInfo.Model;
      if (index.IsUnique)
      {
        foreach (var item in index.Columns)
        {
          var target = (ColumnModel)item.Object;
          // This stops at the first unresolved column rather than skipping it: with columns A,
          // unresolved, C, only A is marked unique.
          if (target == null)
            break;
          target.IsUnique = true;
        }
      }
    }


    private bool ResolveRelatedKeyOfIndex(BinderModelInfo modelInfo)
    {
      var parent = modelInfo.Model.Parent.Object;
      // Without a resolved parent object the key search cannot run, so this reports failure.
      if (parent == null)
        return false;
      var model = modelInfo.Model as OracleIndexModel;
      // Nothing to link counts as resolved: the model is not an Oracle index, has no related key,
      // or is already linked.
      if (model == null || model.RelatedKey == null || model.RelatedKey.Object != null)
        return true;
      OracleUniqueKeyModel key = null;
      foreach (OracleUniqueKeyModel item in parent.Members.GetMembersOfType(DbObjectType.UniqueKey))
      {
        // The first key with an equal name that also has a RelatedIndex reference to fill wins.
        if (IsNameEquals(item.Name, model.Name) && item.RelatedIndex != null)
        {
          key = item;
          break;
        }
      }

      bool resolved = key != null;
      if (key != null)
      {
        model.RelatedKey.Object = key;
        key.RelatedIndex.Object = model;
      }

      return resolved;
    }


    private bool ResolvePrimaryIndex(BinderModelInfo modelInfo, IDbObjectReference reference)
    {
      // This falls back to the ParentModel set during GetParent. With neither parent available, it
      // returns true and leaves the reference unset.
      var parent = modelInfo.Model.Parent.Object ?? modelInfo.ParentModel;
      if (parent == null)
        return true;

      string name = reference.Name;
      foreach (var index in parent.Members.GetMembersOfType(DbObjectType.Index))
      {
        if (IsNameEquals(name, index.Name))
        {
          reference.Object = index;
          return true;
        }
      }
      return false;
    }
  }
}
