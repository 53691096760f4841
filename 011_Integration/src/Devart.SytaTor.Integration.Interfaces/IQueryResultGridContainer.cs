using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Integration.Interfaces
{
	public interface IQueryResultGridContainer
	{
		IEnumerable<IQueryResultGrid> Grids { get; }

		IQueryResultGrid FocusedGrid { get; }

		event EventHandler<GridsCollectionChangedEventArgs> GridsAdded;

		event EventHandler<GridsCollectionChangedEventArgs> GridsRemoved;
	}
}
