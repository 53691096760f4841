using System;
using System.Collections.Generic;

namespace Devart.Shell.Studio
{
	public class ErrorListService : IErrorListService
	{
		private readonly List<IError> errors = new List<IError>();

		public IWindow Window
		{
			get { return null; }
		}

		public void Add(IError error)
		{
			errors.Add(error);
		}

		public void Add(IList<IError> errors)
		{
			this.errors.AddRange(errors);
		}

		public void RemoveErrors(Predicate<IError> criteria)
		{
			errors.RemoveAll(criteria);
		}

		public void RemoveErrors(string moniker)
		{
			errors.RemoveAll(e => string.Equals(e.Moniker, moniker, StringComparison.OrdinalIgnoreCase));
		}

		public void RemoveErrors(IErrorProvider errorProvider)
		{
			IDocument document = errorProvider as IDocument;
			if (document != null)
				RemoveErrors(document.Moniker);
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}
	}
}
