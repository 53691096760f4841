using Devart.Shell;
using Devart.Shell.Studio;

namespace Devart.SytaTor.DataEditor
{
	[OptionGroup(Name = "DataEditor", Feature = "DataComparerUI")]
	public class DataEditorOptionGroup : OptionGroupBase
	{
		public DataEditorOptionGroup()
		{
			AddOption("FloatFormat", "G");
			AddOption("DateTimeEditFormat", "yyyy-MM-dd HH:mm:ss");
		}
	}
}
