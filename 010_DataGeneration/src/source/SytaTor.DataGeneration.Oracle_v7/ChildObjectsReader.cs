/*
 * Base for readers whose rows describe child objects that belong under a parent model read
 * earlier. Subclasses supply FindParent, and AttachToParent gives the child its parent's root UID,
 * the parent's own UID and a reference back to the parent, then registers it under parentType.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal abstract class ChildObjectsReader : MetadataReaderBase
    {
        protected readonly DbObjectType parentType;

        /// <summary>
        /// Pairs a parent collection with a search position that the lookup helpers receive by ref.
        /// </summary>
        protected struct ModelCursor
        {
            public int Position;

            public IDescribeModelCollection Collection;

            public ModelCursor(IDescribeModelCollection collection, int position = 0)
            {
                Collection = collection;
                Position = position;
            }
        }

        protected abstract IDbObjectModel FindParent(string name);

        protected ChildObjectsReader(DbObjectType parentType, string name) : base(name)
        {
            this.parentType = parentType;
        }

        protected void AttachToParent(IDbObjectModel model, string parentName)
        {
            IDbObjectModel dbObjectModel = FindParent(parentName);
            
            // When no parent is found, the child is neither linked nor registered, so it is
            // dropped.
            if (dbObjectModel != null)
            {
                model.RootUID = dbObjectModel.RootUID;
                model.ParentUID = dbObjectModel.UID;
                model.Parent = CreateDatabaseObjectReference(parentName, dbObjectModel.Type, null);
                RegisterModel(model, parentType);
            }
        }
    }
}
