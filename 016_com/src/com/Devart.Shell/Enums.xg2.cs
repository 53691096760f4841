using System.ComponentModel;

namespace Devart.Shell
{
	public enum TextEditorType
	{
		[Description("Text Editor")]
		Text,
		[Description("Xml Editor")]
		Xml,
		[Description("Code Editor")]
		Code,
		[Description("Hex Editor")]
		Hex,
		[Description("Code Form Editor")]
		CodeForm,
		[Description("Json Editor")]
		Json,
        [Description("Html Editor")]
        Html
    }
}
