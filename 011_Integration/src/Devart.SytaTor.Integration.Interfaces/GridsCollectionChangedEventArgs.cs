using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Integration.Interfaces
{
	public class GridsCollectionChangedEventArgs : EventArgs
	{
		public GridsCollectionChangedEventArgs(IEnumerable<IQueryResultGrid> grids)
		{
			Grids = grids;
		}

		public IEnumerable<IQueryResultGrid> Grids { get; }
	}
}
