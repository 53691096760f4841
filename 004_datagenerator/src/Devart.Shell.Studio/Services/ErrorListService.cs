using System;
using System.Collections.Generic;

namespace Devart.Shell.Studio
{
	public class ErrorListService : IErrorListService
	{
		private readonly List<IError> errors = new List<IError>();

		public IWindow Window { get; set; }

		public event EventHandler ErrorsChanged;

		public IError[] Errors
		{
			get { return errors.ToArray(); }
		}

		public void Add(IError error)
		{
			errors.Add(error);
			ErrorsChanged?.Invoke(this, EventArgs.Empty);
		}

		public void Add(IList<IError> errors)
		{
			this.errors.AddRange(errors);
			ErrorsChanged?.Invoke(this, EventArgs.Empty);
		}

		public void RemoveErrors(Predicate<IError> criteria)
		{
			errors.RemoveAll(criteria);
			ErrorsChanged?.Invoke(this, EventArgs.Empty);
		}

		public void RemoveErrors(string moniker)
		{
			errors.RemoveAll(e => string.Equals(e.Moniker, moniker, StringComparison.OrdinalIgnoreCase));
			ErrorsChanged?.Invoke(this, EventArgs.Empty);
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
