using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels.MySql;
using Devart.SytaTor.Repository;

namespace DataGeneration.Support
{
    /// <summary>
    ///  Represents a reader that looks up parent models in a collection.
    /// </summary>
    internal abstract class CollectionReaderBase : ObjectReaderBase
    {
        /// <summary>
        /// Stores the position in the collection of parent models.
        /// </summary>
        protected ModelCursor cursor;
        protected CollectionReaderBase(IDbObjectModel model, string name) : base(model, name)
        {
        }

        protected CollectionReaderBase(DbObjectType type, string name) : base(type, name)
        {
        }

        /// <summary>
        /// Before a read operation.
        /// </summary>
        public override void BeforeFetch()
        {
            base.BeforeFetch();
            cursor = new ModelCursor(Context.GetCollection(this, objectType));
        }

        protected override IDbObjectModel FindParentModel(string name)
        {
            return ServerReaderBase.FindModelByName(cursor.Models, name, ref cursor.Index);
        }

        protected IDbObjectModel FindModel(string name, string parentName)
        {
            return ServerReaderBase.FindModelByNameAndParent(cursor.Models, parentName, name, ref cursor.Index);
        }
    }
}
