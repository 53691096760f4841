using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using Devart.Shell.Studio;

namespace Devart.Shell
{
	public class EditorStylesOptionsControl : BaseOptionsControl
	{
		protected internal ComboBox cbFontFamily;
		protected internal ComboBox cbSize;
		protected internal Button btDefaultFont;
		private ListBox lbElements;
		private Button btForeColor;
		private Button btBackColor;
		private CheckBox cbBold;
		private CheckBox cbItalic;

		public EditorStylesOptionsControl()
		{
			cbFontFamily = new ComboBox { Name = "cbFontFamily", DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(8, 8, 200, 21) };
			cbSize = new ComboBox { Name = "cbSize", DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(216, 8, 60, 21) };
			btDefaultFont = new Button { Name = "btDefaultFont", Text = "Default", Bounds = new Rectangle(284, 7, 80, 23) };
			lbElements = new ListBox { Name = "lbElements", Bounds = new Rectangle(8, 40, 200, 200) };
			btForeColor = new Button { Name = "btForeColor", Text = "Foreground...", Bounds = new Rectangle(216, 40, 120, 23) };
			btBackColor = new Button { Name = "btBackColor", Text = "Background...", Bounds = new Rectangle(216, 70, 120, 23) };
			cbBold = new CheckBox { Name = "cbBold", Text = "Bold", Bounds = new Rectangle(216, 100, 120, 20) };
			cbItalic = new CheckBox { Name = "cbItalic", Text = "Italic", Bounds = new Rectangle(216, 124, 120, 20) };
			cbSize.Items.AddRange(new object[] { 8, 9, 10, 11, 12, 14, 16, 18, 20 });
			Controls.AddRange(new Control[] { cbFontFamily, cbSize, btDefaultFont, lbElements, btForeColor, btBackColor, cbBold, cbItalic });
			lbElements.SelectedIndexChanged += (sender, e) => ShowElement();
			btForeColor.Click += (sender, e) => PickColor(element => element.ForeColor, (element, color) => element.ForeColor = color);
			btBackColor.Click += (sender, e) => PickColor(element => element.BackColor, (element, color) => element.BackColor = color);
			cbBold.CheckedChanged += (sender, e) => SetStyle(FontStyle.Bold, cbBold.Checked);
			cbItalic.CheckedChanged += (sender, e) => SetStyle(FontStyle.Italic, cbItalic.Checked);
			cbFontFamily.SelectedIndexChanged += (sender, e) => SetOption("FontFamily", cbFontFamily.SelectedItem);
			cbSize.SelectedIndexChanged += (sender, e) => SetOption("FontSize", cbSize.SelectedItem);
			btDefaultFont.Click += (sender, e) =>
			{
				cbFontFamily.SelectedItem = OptionGroup.IsOptionSupported("FontFamily") ? OptionGroup.GetDefaultValue("FontFamily") : null;
				cbSize.SelectedItem = OptionGroup.IsOptionSupported("FontSize") ? OptionGroup.GetDefaultValue("FontSize") : null;
			};
		}

		protected IOptionGroup OptionGroup { get; private set; }

		private TextElement SelectedElement
		{
			get { return lbElements.SelectedItem == null ? null : (TextElement)OptionGroup.GetValue((string)lbElements.SelectedItem); }
		}

		public override void LoadToControls()
		{
			base.LoadToControls();
			OptionGroup = ServiceManager.Options.StartEditGroup(OptionGroupId);
			loading = true;
			cbFontFamily.Items.AddRange(FontFamily.Families.Select(family => (object)family.Name).ToArray());
			cbFontFamily.SelectedItem = OptionGroup.IsOptionSupported("FontFamily") ? OptionGroup.GetValue("FontFamily") : null;
			cbSize.SelectedItem = OptionGroup.IsOptionSupported("FontSize") ? OptionGroup.GetValue("FontSize") : null;
			lbElements.Items.AddRange(((OptionGroupBase)OptionGroup).OptionNames.Where(name => OptionGroup.GetValue(name) is TextElement).ToArray());
			loading = false;
			if (lbElements.Items.Count > 0)
				lbElements.SelectedIndex = 0;
		}

		public override void ApplyChanges()
		{
			base.ApplyChanges();
			ServiceManager.Options.FinishEditGroup(OptionGroupId, true);
		}

		public override void DiscardChanges()
		{
			base.DiscardChanges();
			ServiceManager.Options.FinishEditGroup(OptionGroupId, false);
		}

		public override void ResetPageToDefault(IOptionGroup optionGroup)
		{
			foreach (string name in lbElements.Items)
				OptionGroup.SetValue(name, ((ICloneable)OptionGroup.GetDefaultValue(name)).Clone());
			ShowElement();
		}

		private void ShowElement()
		{
			TextElement element = SelectedElement;
			loading = true;
			btForeColor.Enabled = element != null && (element.Controls & TextElementControls.ForeColor) != 0;
			btBackColor.Enabled = element != null && (element.Controls & TextElementControls.BackColor) != 0;
			cbBold.Enabled = cbItalic.Enabled = element != null && (element.Controls & TextElementControls.FontStyles) != 0;
			btForeColor.ForeColor = element == null ? SystemColors.ControlText : element.ForeColor;
			btBackColor.BackColor = element == null ? SystemColors.Control : element.BackColor;
			cbBold.Checked = element != null && (element.FontStyle & FontStyle.Bold) != 0;
			cbItalic.Checked = element != null && (element.FontStyle & FontStyle.Italic) != 0;
			loading = false;
		}

		private void PickColor(Func<TextElement, Color> getColor, Action<TextElement, Color> setColor)
		{
			using (ColorDialog dialog = new ColorDialog { Color = getColor(SelectedElement) })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					ChangeElement(element => setColor(element, dialog.Color));
			}
		}

		private void SetStyle(FontStyle style, bool set)
		{
			ChangeElement(element => element.FontStyle = set ? element.FontStyle | style : element.FontStyle & ~style);
		}

		private void ChangeElement(Action<TextElement> change)
		{
			if (loading || SelectedElement == null)
				return;
			TextElement element = (TextElement)SelectedElement.Clone();
			change(element);
			OptionGroup.SetValue((string)lbElements.SelectedItem, element);
			ShowElement();
		}

		private void SetOption(string name, object value)
		{
			if (!loading && value != null && OptionGroup.IsOptionSupported(name))
				OptionGroup.SetValue(name, value);
		}
	}
}
