/*
 * Text editor kinds with Description captions; Text to Html number 0 to 6, later members are
 * aliases or explicit values 7 to 12.
 */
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
        Html,
		TextEditor = Text,
		XmlEditor = Xml,
		XML = Xml,
		CodeEditor = Code,
		[Description("SQL Editor")]
		SQL = 7,
		Sql = SQL,
		[Description("SQL Query Editor")]
		SqlQuery = 8,
		[Description("Syntax Editor")]
		SyntaxEditor = 9,
		[Description("Basic Editor")]
		BasicEditor = 10,
		[Description("Basic Xml Editor")]
		BasicXmlEditor = 11,
		[Description("Basic Code Editor")]
		BasicCodeEditor = 12
    }
}
