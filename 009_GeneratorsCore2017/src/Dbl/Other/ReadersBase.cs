using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.Repository;

namespace DataGeneration.Support
{
    /// <summary>
    /// Represents a base reader.
    /// </summary>
    internal abstract class ObjectReaderBase : MySqlReaderBase
    {
        /// <summary>
        /// Stores a reference to the database object.
        /// </summary>
        protected readonly IDbObjectModel parentModel;
        /// <summary>
        /// Sores the model type.
        /// </summary>
        protected readonly DbObjectType objectType;
        protected struct ModelCursor
        {
            /// <summary>
            /// The current position in the collection.
            /// </summary>
            public int Index;
            /// <summary>
            /// The <see cref="IDescribeModelCollection"/> object.
            /// </summary>
            public IDescribeModelCollection Models;
            public ModelCursor(IDescribeModelCollection models, int index = 0)
            {
                Models = models;
                Index = index;
            }
        }

        protected abstract IDbObjectModel FindParentModel(string name);

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectReaderBase"/> class.
        /// </summary>
        /// <param name="model">Database object.</param>
        protected ObjectReaderBase(IDbObjectModel model, string name) : this(model.Type, name)
        {
            parentModel = model;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectReaderBase"/> class.
        /// </summary>
        /// <param name="type">Type of data.</param>
        protected ObjectReaderBase(DbObjectType type, string name) : base(name)
        {
            objectType = type;
        }

        /// <summary>
        /// Called after a read operation.
        /// </summary>
        /// <param name="model">The database object model.</param>
        protected void AssignParent(IDbObjectModel model, string parentName)
        {
            IDbObjectModel parent = parentModel ?? FindParentModel(parentName);
            if (parent != null) {
                model.RootUID = parent.RootUID;
                model.ParentUID = parent.UID;
                model.Parent = CreateDatabaseObjectReference(parentName, parent.Type, null);
                RegisterModel(model, objectType);
            }
        }
    }
}
