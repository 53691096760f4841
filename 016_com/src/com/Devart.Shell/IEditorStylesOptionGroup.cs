using System.Collections.Generic;

namespace Devart.Shell
{
	public interface IEditorStylesOptionGroup : IOptionGroup
	{
		string StylesOptionName
		{
			get;
		}

		IDictionary<string, ColoredElement> GetStyles(bool dark);
	}
}
