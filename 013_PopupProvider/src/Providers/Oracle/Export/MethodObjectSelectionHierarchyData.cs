/*
 * Supplies the table tree for the Oracle export wizard's selection control, plus a comparer that
 * orders database objects by owner. DoCreateChildren gets a parent's children from the
 * DbObjectManager and keeps only the object collection named Tables. When it finds that
 * collection, it returns that collection's children instead, so a schema expands straight into its
 * tables. CreateNode then marks table nodes as leaves.
 */
using System;
using System.Collections;
using System.Data;

using Devart.SytaTor;
using Devart.SytaTor.DbObjects;

using Devart.Shell.Common.Hierarchy;


namespace Devart.SytaTor.Wizards.Export
{
  internal class OracleSelectableTableHierarchy : DataConnectionHierarchy
  {
    #region Constructors
    public OracleSelectableTableHierarchy(IDataConnectionSupport connectionSupport)
      : base(connectionSupport, false)
    {
    }
    #endregion

    #region Overrides
    public override SchemaType SchemaType
    {
      get
      {
        return this.schemaType;
      }
      set
      {
        this.schemaType = value;
      }
    }

    protected override System.Collections.IList DoCreateChildren(object parentObject, bool all, Devart.Shell.IAsyncOperation operation)
    {
      System.Collections.IList list = null;
      
      IContainerObject co = parentObject as IContainerObject;

      list = ((DbObjectManager)this.connectionSupport.DbObjectManager).CreateChildren(base.Command, co, all, this.schemaType, operation);      

      // Decrementing i after RemoveAt keeps the index on the element that slid into the removed
      // slot.
      for (int i = 0; i < list.Count; i++)
      {
        if (list[i] is DbObjectCollection)
        {
          DbObjectCollection objects = (DbObjectCollection)list[i];
          if (!objects.Name.Equals(Devart.Shell.GlossaryRes.Tables))
            list.RemoveAt(i--);
        }
      }

      DbObjectCollection parentColl = null;
      foreach (object obj in list)
      {
        if (obj is DbObjectCollection)
        {
          DbObjectCollection objects = (DbObjectCollection)obj;
          if (objects.Name.Equals(Devart.Shell.GlossaryRes.Tables))
          {
            parentColl = objects;
            // The list is dropped once Tables is found, so only that collection's children are
            // returned; if no Tables collection exists, the filtered list is returned unchanged.
            list = null;
            break;
          }
        }
      }

      if (parentColl != null)
        list = base.CreateChildren(parentColl, all, operation);

      return list;
    }

    protected override Devart.Shell.INode CreateNode(Devart.Shell.INode parent, object obj)
    {
      Devart.Shell.INode node = base.CreateNode(parent, obj);

      // Table nodes become leaves, so the tree never offers to expand a table.
      if (node != null && node.NodeObject is DbTable)
        ((Devart.Shell.Common.Node)node).IsAlwaysLeaf = true;

      return node;
    }
    #endregion
  }

  class TablesObjectComparer : IComparer
  {
    #region IComparer Members

    public int Compare(object x, object y)
    {
      // Both arguments are cast to IDbObject and only their Owner strings are compared; names play
      // no part in the order.
      return String.Compare(((IDbObject)x).Owner, ((IDbObject)y).Owner);
    }

    #endregion
  }
}
