/*
 * Declares the option-page category attribute for GenerateScript pages, with a resource-based
 * display name and order 180.
 */
using Devart.Shell;

namespace Devart.SytaTor.Oracle
{
	public class GenerateScriptOptionPageCategory : OptionPageCategoryAttribute
	{
		public const string Category = "GenerateScript";

		public GenerateScriptOptionPageCategory()
			: base(Category)
		{
			Name = "OptionsForm_GenerateDdl";
			Resource = typeof(CommonServicesSR);
			Order = 180;
		}
	}
}
