/*
 * Registers an empty settings provider, through attributes alone, as the "Text" options entry in
 * the TextEditor category. Its caption and description keys are resolved against TextEditorSR,
 * with order 0.
 */
namespace Devart.Shell.Internal
{
    using Devart.Shell;

    [TextEditorUserSettingsCategory]
    [UserSettingsProvider]
    [
        UserSettingsOption(
            "Text",
            Category = "TextEditor",
            Name = "UserSettings_TextCaption",
            Resource = typeof(TextEditorSR),
            Description = "UserSettings_TextEditorDescription",
                Order = 0)
    ]
    [OptionsUserSettingsCategory]
    internal class TextEditorUserSettingsProvider : Devart.Shell.Common.UserSettingsProvider
    {
    }
}
