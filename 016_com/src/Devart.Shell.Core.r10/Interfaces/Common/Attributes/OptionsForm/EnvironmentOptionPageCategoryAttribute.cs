/*
 * Preset option page categories. Each subclass passes its Category constant to the base as the Id
 * and fixes the resource string name, resource type and Order, so applying one takes no arguments.
 */
using System;

namespace Devart.Shell {

	public class EnvironmentOptionPageCategoryAttribute : OptionPageCategoryAttribute {
		public const String Category = "Environment";

		public EnvironmentOptionPageCategoryAttribute() : base(Category) {
			Name = "OptionsForm_Environment";
			Resource = typeof(ShellSR);
			Order = 0;
		}
	}

	public class DocumentsOptionPageCategory : OptionPageCategoryAttribute {
		public const String Category = "Documents";

		public DocumentsOptionPageCategory() : base(Category) {
			Name = "OptionsForm_Documents";
			Resource = typeof(ShellSR);
			// Parent holds another category's Id; reusing the constant keeps it equal to the Id
			// that Environment passes to the base.
			Parent = EnvironmentOptionPageCategoryAttribute.Category;
			Order = 30;
		}
	}

	public class TextEditorOptionPageCategory : OptionPageCategoryAttribute {
		public const String Category = "TextEditor";

		public TextEditorOptionPageCategory() : base(Category) {
			Name = "OptionsForm_TextEditor";
			Resource = typeof(TextEditorSR);
			Order = 10;
		}
	}
}
