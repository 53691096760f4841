/*
 * Base for readers whose rows belong to parents of one type. BeforeFetch opens a cursor on that
 * type's collection, and FindParent and FindParentInSchema search it. The position is passed by
 * ref on the stored field, so each lookup updates the cursor kept for the next row.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;
using yrJN;

namespace Devart.SytaTor.DataGeneration.Oracle.Readers
{
    internal abstract class SingleParentReader : ChildObjectsReader
    {
        protected ChildObjectsReader.ModelCursor parentCursor;

        protected SingleParentReader(DbObjectType parentType, string name)
            : base(parentType, name)
        {
        }

        public override void BeforeFetch()
        {
            base.BeforeFetch();
            parentCursor = new ChildObjectsReader.ModelCursor(Context.GetCollection(this, parentType), 0);
        }

        protected override IDbObjectModel FindParent(string name)
        {
            return FindModelByName(parentCursor.Collection, name, ref parentCursor.Position);
        }

        protected IDbObjectModel FindParentInSchema(string schema, string name)
        {
            return FindModelByNameAndParent(parentCursor.Collection, schema, name, ref parentCursor.Position);
        }

        /// <summary>
        /// Drops every parenthesised part by keeping the even-indexed pieces of the split.
        /// "NUMBER(10,2)" splits into "NUMBER", "10,2" and "", which gives "NUMBER". "TIMESTAMP(6)
        /// WITH TIME ZONE" gives "TIMESTAMP WITH TIME ZONE".
        /// </summary>
        protected static string StripTypeArguments(string typeName)
        {
            string text = string.Empty;
            char[] separator = new char[]
            {
                '(',
                ')'
            };
            string[] array = typeName.Split(separator);

            for (int i = 0; i < array.Length; i += 2)
            {
                text += array[i];
            }
            return text;
        }
    }
}
