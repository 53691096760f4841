/*
 * Maps document monikers to comparison document types by file extension and builds those
 * documents. An extension is read only from file monikers; it is stripped of its dot and
 * lower-cased, so "A.SCOMP" gives "scomp". Schema (scomp) and data (dcomp) documents are offered
 * only while the matching UI feature is available, and any other case yields null from both
 * methods.
 */
using System;
using System.IO;
using Devart.Shell;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Compare
{
	public class CompareDocumentFactory : IDocumentFactory
	{
        /// <summary>
        /// CreateDocument resolves the comparison service from this provider's container, and the
        /// provider is also passed on to each new document.
        /// </summary>
        private Guid _provider;

		public CompareDocumentFactory(Guid provider)
		{
		    _provider = provider;
		}
	
		public Type GetDocumentType(string moniker)
		{
			string ext = String.Empty;
			if (MiscUtils.IsFileDocument(moniker))
			{
				ext = Path.GetExtension(moniker).TrimStart('.').ToLowerInvariant();
			}
			switch (ext)
			{
				case "scomp":
					if (ServiceManager.Features.IsAvailable("SchemaComparerUI"))
						return typeof(ComparisonDocument<SchemaComparisonObject>);
					break;
				case "dcomp":
					if (ServiceManager.Features.IsAvailable("DataComparerUI"))
						return typeof(ComparisonDocument<DataComparisonObject>);
					break;
			}
			return null;
		}
	
		public IDocument CreateDocument(string moniker, IDocumentData docData)
		{
			string ext = String.Empty;
			if (MiscUtils.IsFileDocument(moniker))
			{
				ext = Path.GetExtension(moniker).TrimStart('.').ToLowerInvariant();
			}
			IDocument document = null;

			try
			{
				switch (ext)
				{
					case "scomp":
						if (ServiceManager.Features.IsAvailable("SchemaComparerUI"))
						{
							// Schema documents accept only the Compare logical view,
							// case-insensitively, with a null or empty view defaulting to it; data
							// documents take docData as given.
							if (String.IsNullOrEmpty(docData.View))
								docData.View = "Compare";

							if (!docData.View.Equals("Compare", StringComparison.OrdinalIgnoreCase))
								throw new NotSupportedException("Logical view '" + docData.View + "' is not supported for Compare document.");

							document = new ComparisonDocument<SchemaComparisonObject>(ServiceManager.GetContainer(_provider).Resolve<IComparisonService>().Container, moniker, _provider, docData);
						}
						else
						{
							return null;
						}
						break;
					case "dcomp":
						if (ServiceManager.Features.IsAvailable("DataComparerUI"))
						{
							document = new ComparisonDocument<DataComparisonObject>(ServiceManager.GetContainer(_provider).Resolve<IComparisonService>().Container, moniker, _provider, docData);
						}
						else
						{
							return null;
						}
						break;
				}
			}
			catch
			{
				// Exceptions from the view check or the constructors are rethrown unchanged. The
				// document is disposed first only if it was assigned and implements IDisposable.
				var id = document as IDisposable;

				if (id != null)
					id.Dispose();

				throw;
			}
			return document;
		}
	}
}
