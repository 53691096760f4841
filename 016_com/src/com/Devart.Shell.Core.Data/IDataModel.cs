/*
 * Data model that exposes a data source and raises events when its structure or state changes.
 */
using System;

namespace Devart.Shell.Core.Data
{
	public interface IDataModel
    {
		object DataSource
		{
			get;
		}

        event EventHandler StructureChanged;

        event EventHandler StateChanged;
	}
}
