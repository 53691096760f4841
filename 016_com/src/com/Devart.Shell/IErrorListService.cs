using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("2E9FA047-4C34-4C2E-A634-FA70DCB2FFA2")]
	public interface IErrorListService : IService
	{
		IWindow Window { get; }

		void RemoveErrors(string moniker);

		void Add(IError error);

		void Add(IList<IError> errors);

		void RemoveErrors(Predicate<IError> criteria);

		void RemoveErrors(IErrorProvider errorProvider);
	}
}
