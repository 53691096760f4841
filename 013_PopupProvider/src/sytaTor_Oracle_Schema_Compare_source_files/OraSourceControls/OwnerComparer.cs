/*
 * Orders database objects by Owner, culture-sensitively and case-sensitively.
 */
using System.Collections;
using System.Collections.Generic;
using Devart.SytaTor;

namespace OwnerSorting
{
    internal class OwnerComparer : IComparer
    {

        public int Compare(object x, object y)
        {
			// A null owner sorts before any non-null owner.
			return string.Compare(((IDbObject)x).Owner, ((IDbObject)y).Owner, false);
		}
    }
}
