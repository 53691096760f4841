/*
 * Runs a modal dialog for editing one mask string that is either a wildcard pattern or a regular
 * expression, chosen by a check box. The glyph button on the text editor opens one of two popup
 * menus, both owned by one bar manager whose ItemClick handler routes each clicked item by its
 * Tag: a null Tag opens regex help, a string Tag is inserted as a regex fragment, and an int Tag
 * drives the wildcard inserter. Toggling the check box rewrites star wildcards to dot-star and
 * back, but only while the text still equals the default value. OK validates the text and stores
 * it for the Mask and Value properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using Devart.Shell.UI.XtraBars;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace Devart.SytaTor.Compare.UI
{
	internal class ShowMaskForm : SizeableDialog
	{
		private Panel panel;
		
		private SimpleButton btCancel;
		
		private SimpleButton btOk;
		
		private Label lbCaption;
		
		private ButtonEdit edStringValue;
		
		private CheckEdit chRegexEdit;
		
		private PopupMenu wildcardPopup;
		
		private PopupMenu regexPopup;
		
		private BarManager barManager;
		
		private IContainer components;
		
		/// <summary>
		/// Holds the accepted text; it stays null until OK succeeds, unless a caller sets Value.
		/// </summary>
		private object editedValue;
		
		/// <summary>
		/// True only while the editor text still matches the default mask; it decides whether
		/// toggling the regex check box may rewrite the text.
		/// </summary>
		private bool canConvertValue;
		
		/// <summary>
		/// Describes one regex popup entry: the caption is built from Expression, Padding spaces
		/// and Description, and Pattern becomes the item's Tag.
		/// </summary>
		private struct RegexMenuItem
		{
			public string Name;
			
			public string Expression;
			
			public string Description;
			
			public string Pattern;
			
			public int Padding;
			
			public bool BeginGroup;
		}
		
		/// <summary>
		/// Builds the controls and both popups, then loads the initial text and mode. The check box
		/// is set while canConvertValue still holds its default false, so that CheckedChanged does
		/// not convert the incoming value. The flag is assigned last, after setting the text has
		/// already fired EditValueChanged; assigning it earlier would let that event clear it.
		/// </summary>
		public ShowMaskForm(string value, string caption, string defaultValue, bool useRegularExpression)
		{
			InitializeComponent();
			LocalizeComponent();
			CreateWildcardPopup();
			CreateRegexPopup();
			HelpKeyword = DbHelpKeywords.CustomWildCardsValueEditor;
			btCancel.Text = GlossaryRes.CancelButton;
			btOk.Text = GlossaryRes.OkButton;
			lbCaption.Text = caption;
			chRegexEdit.Checked = useRegularExpression;
			edStringValue.Text = value;
			// The default is given in wildcard form, so it is converted before comparing with a
			// value shown in regex mode: a default "*" becomes ".*".
			if (useRegularExpression)
			{
				defaultValue = ConvertMask(defaultValue, useRegularExpression);
			}
			// An ordinal, case-sensitive match means the user has not customised the mask, so
			// later mode toggles may convert it automatically.
			canConvertValue = string.Compare(value, defaultValue) == 0;
		}
		
		public new string HelpKeyword
		{
			get
			{
				return base.HelpKeyword;
			}
			set
			{
				base.HelpKeyword = value;
			}
		}
		
		public object Value
		{
			get
			{
				return editedValue;
			}
			set
			{
				editedValue = value;
			}
		}
		
		/// <summary>
		/// Throws InvalidCastException if a caller stored a non-string through Value.
		/// </summary>
		public string Mask
		{
			get
			{
				return (string)editedValue;
			}
		}
		
		/// <summary>
		/// Reads the live check box state, so after OK it reports the mode the accepted text was
		/// written in.
		/// </summary>
		public bool UseRegularExpression
		{
			get
			{
				return chRegexEdit.Checked;
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				wildcardPopup.Dispose();
				regexPopup.Dispose();
				barManager.Dispose();
				if (components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}
		}
		
		/// <summary>
		/// Lays out the caption label, regex check box, glyph-button editor and OK/Cancel buttons
		/// inside one panel. Cancel carries DialogResult.Cancel and is the form's CancelButton, so
		/// Esc closes the dialog. OK has no DialogResult, so the form only closes when btOk_Click
		/// sets one. The bar manager is attached to this form because both popups depend on it.
		/// </summary>
		private void InitializeComponent()
		{
			panel = new System.Windows.Forms.Panel();
			btCancel = new DevExpress.XtraEditors.SimpleButton();
			btOk = new DevExpress.XtraEditors.SimpleButton();
			lbCaption = new System.Windows.Forms.Label();
			edStringValue = new DevExpress.XtraEditors.ButtonEdit();
			chRegexEdit = new DevExpress.XtraEditors.CheckEdit();
			components = new System.ComponentModel.Container();
			barManager = new DevExpress.XtraBars.BarManager(components);
			((ISupportInitialize)barManager).BeginInit();
			base.SuspendLayout();
			btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btCancel.Location = new System.Drawing.Point(247, 81);
			btCancel.Name = "btCancel";
			btCancel.Size = new System.Drawing.Size(75, 25);
			btCancel.TabIndex = 4;
			btOk.Location = new System.Drawing.Point(158, 81);
			btOk.Name = "btOk";
			btOk.Size = new System.Drawing.Size(79, 25);
			btOk.TabIndex = 3;
			btOk.Click += new System.EventHandler(btOk_Click);
			lbCaption.Size = new System.Drawing.Size(322, 26);
			lbCaption.FlatStyle = System.Windows.Forms.FlatStyle.System;
			lbCaption.Location = new System.Drawing.Point(0, 0);
			lbCaption.Name = "lbCaption";
			lbCaption.TabIndex = 0;
			lbCaption.Visible = true;
			edStringValue.Name = "edStringValue";
			edStringValue.Location = new System.Drawing.Point(0, 54);
			edStringValue.Size = new System.Drawing.Size(322, 26);
			edStringValue.TabIndex = 1;
			edStringValue.Properties.MaxLength = 4096;
			edStringValue.Visible = true;
			edStringValue.Enabled = true;
			edStringValue.Properties.Buttons.Clear();
			edStringValue.Properties.Buttons.Add(new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph));
			edStringValue.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(edStringValue_ButtonClick);
			edStringValue.EditValueChanged += new System.EventHandler(edStringValue_EditValueChanged);
			chRegexEdit.Name = "chRegexEdit";
			chRegexEdit.Location = new System.Drawing.Point(0, 30);
			chRegexEdit.Size = new System.Drawing.Size(322, 26);
			chRegexEdit.Text = "Use &Regular Expression";
			chRegexEdit.CheckedChanged += new System.EventHandler(chRegexEdit_CheckedChanged);
			barManager.AllowCustomization = false;
			barManager.AllowMoveBarOnToolbar = false;
			barManager.AllowQuickCustomization = false;
			barManager.AllowShowToolbarsPopup = false;
			barManager.Form = this;
			barManager.MaxItemId = 41;
			barManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barManager_ItemClick);
			panel.Location = new System.Drawing.Point(8, 8);
			panel.Size = new System.Drawing.Size(322, 107);
			panel.Controls.Add(lbCaption);
			panel.Controls.Add(chRegexEdit);
			panel.Controls.Add(edStringValue);
			panel.Controls.Add(btOk);
			panel.Controls.Add(btCancel);
			panel.Name = "panel";
			this.CancelButton = btCancel;
			this.AcceptButton = btOk;
			this.ClientSize = new System.Drawing.Size(338, 120);
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			Controls.Add(panel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CustomWildCardsValueEditor";
			this.Text = "Edit Mask";
			((ISupportInitialize)barManager).EndInit();
			base.ResumeLayout(false);
			PerformLayout();
		}
		
		/// <summary>
		/// Must run after InitializeComponent, because it overwrites the texts the designer code
		/// assigned.
		/// </summary>
		private void LocalizeComponent()
		{
			this.Text = CompareRes.CustomWildCardsValueEditor_this_Text;
			chRegexEdit.Text = CompareRes.CustomWildCardsValueEditor_chRegexValue_Text;
		}
		
		/// <summary>
		/// Each wildcard item carries an int Tag that InsertWildcardItem reads. Tags with bit 32768
		/// set wrap the current selection in a prefix and suffix, and tags without it insert one
		/// string at the caret. For example, 32784 has that bit set, and clearing it leaves 16.
		/// </summary>
		private void CreateWildcardPopup()
		{
			wildcardPopup = new Devart.Shell.UI.XtraBars.DPopupMenu(components);
			((ISupportInitialize)wildcardPopup).BeginInit();
			DBarButtonItem item = new Devart.Shell.UI.XtraBars.DBarButtonItem();
			item.Id = 1;
			item.Name = "biWC_AnyCharacter";
			item.Caption = CompareSR.CustomWildCardsValueEditor_biWCAnyCharacter_Caption;
			item.Tag = (object)32768;
			wildcardPopup.LinksPersistInfo.Add(new LinkPersistInfo(item));
			item = new Devart.Shell.UI.XtraBars.DBarButtonItem();
			item.Id = 2;
			item.Name = "biWC_AnySingleCharacter";
			item.Caption = CompareSR.CustomWildCardsValueEditor_biWCAnySingleCharacter_Caption;
			item.Tag = (object)2;
			wildcardPopup.LinksPersistInfo.Add(new LinkPersistInfo(item));
			item = new Devart.Shell.UI.XtraBars.DBarButtonItem();
			item.Id = 3;
			item.Name = "biWC_AnySingleDigit";
			item.Caption = CompareSR.CustomWildCardsValueEditor_biWCAnySingleDigit_Caption;
			item.Tag = (object)3;
			wildcardPopup.LinksPersistInfo.Add(new LinkPersistInfo(item));
			item = new Devart.Shell.UI.XtraBars.DBarButtonItem();
			item.Id = 4;
			item.Name = "biWC_AnyOneCharacterInTheSet";
			item.Caption = CompareSR.CustomWildCardsValueEditor_biWCAnyOneCharacterInTheSet_Caption;
			item.Tag = (object)32784;
			wildcardPopup.LinksPersistInfo.Add(new LinkPersistInfo(item));
			item = new Devart.Shell.UI.XtraBars.DBarButtonItem();
			item.Id = 5;
			item.Name = "biWC_AnyOneCharacterNotInTheSet";
			item.Caption = CompareSR.CustomWildCardsValueEditor_biWCAnyOneCharacterNotInTheSet_Caption;
			item.Tag = (object)32786;
			wildcardPopup.LinksPersistInfo.Add(new LinkPersistInfo(item));
			item = new Devart.Shell.UI.XtraBars.DBarButtonItem();
			item.Id = 21;
			item.Name = "biWC_ColumnsDelimiter";
			item.Caption = CompareSR.CustomWildCardsValueEditor_biWCExpessionDelimiter_Caption;
			item.Tag = (object)21;
			wildcardPopup.LinksPersistInfo.Add(new LinkPersistInfo(item));
			item = new Devart.Shell.UI.XtraBars.DBarButtonItem();
			item.Id = 6;
			item.Name = "biWC_ESC";
			item.Caption = CompareSR.CustomWildCardsValueEditor_biWCESC_Caption;
			item.Tag = (object)11;
			wildcardPopup.LinksPersistInfo.Add(new LinkPersistInfo(item));
			wildcardPopup.Manager = barManager;
			wildcardPopup.Name = "wildcardPopup";
			((ISupportInitialize)wildcardPopup).EndInit();
		}
		
		/// <summary>
		/// Uses the list index as the item Id. " ".PadLeft(n) yields max(n, 1) spaces, so Padding
		/// 41 puts 41 spaces between expression and description, and an entry with no Padding still
		/// gets one space. A null Description formats as empty text.
		/// </summary>
		private void AddRegexMenuItem(int id, RegexMenuItem info)
		{
			DBarButtonItem item = new Devart.Shell.UI.XtraBars.DBarButtonItem();
			item.Id = id;
			item.Name = info.Name;
			item.Caption = string.Format("{0}{2}{1}", new object[] { info.Expression, info.Description, " ".PadLeft(info.Padding, ' ') });
			item.Tag = info.Pattern;
			regexPopup.LinksPersistInfo.Add(new LinkPersistInfo(item, info.BeginGroup));
		}
		
		/// <summary>
		/// Entries flagged BeginGroup start a new separated group in the menu. The last entry sets
		/// no Pattern, so its Tag is null, and barManager_ItemClick treats a null Tag as the
		/// request to show help.
		/// </summary>
		private void CreateRegexPopup()
		{
			regexPopup = new Devart.Shell.UI.XtraBars.DPopupMenu(components);
			((ISupportInitialize)regexPopup).BeginInit();
			List<RegexMenuItem> items = new List<RegexMenuItem>();
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_AnyCharacterOneTime",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterOneTime_Cation_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterOneTime_Cation_Desc,
				Pattern = ".",
				Padding = 41
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_AnyCharacterZeroOrMoreTime",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterZeroOrMoreTime_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterZeroOrMoreTime_Caption_Desc,
				Pattern = ".*",
				Padding = 39
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_AnyCharacterOneOrMoreTime",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterOneOrMoreTime_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterOneOrMoreTime_Caption_Desc,
				Pattern = ".+",
				Padding = 38
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_AnyCharacterInSet",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterInSet_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterInSet_Caption_Desc,
				Pattern = "[abc]",
				Padding = 33
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_AnyCharacterNotInSet",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterNotInSet_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterNotInSet_Caption_Desc,
				Pattern = "[^abc]",
				Padding = 30
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_AnyCharacterInRange",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterInRange_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_AnyCharacterInRange_Caption_Desc,
				Pattern = "[a-f]",
				Padding = 34
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_AnyWordCharacter",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_AnyWordCharacter_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_AnyWordCharacter_Caption_Desc,
				Pattern = "\\w",
				Padding = 37
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_AnyDecimalDigit",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_AnyDecimalDigit_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_AnyDecimalDigit_Caption_Desc,
				Pattern = "\\d",
				Padding = 38
			});
			// A .NET conditional group: it matches a whitespace character only when the next
			// character is not a carriage return or line feed.
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_AnyWhitespace",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_AnyWhitespace_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_AnyWhitespace_Caption_Desc,
				Pattern = "(?([^\\r\\n])\\s)",
				Padding = 19
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_PrecidingCharZeroOrOneTime",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_PrecidingCharZeroOrOneTime_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_PrecidingCharZeroOrOneTime_Desc,
				Pattern = "?",
				Padding = 40,
				BeginGroup = true
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_PrecidingCharZeroOrMoreTime",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_PrecidingCharZeroOrMoreTime_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_PrecidingCharZeroOrMoreTime_Desc,
				Pattern = "*",
				Padding = 40
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_PrecidingCharOneOrMoreTime",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_PrecidingCharOneOrMoreTime_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_PrecidingCharOneOrMoreTime_Desc,
				Pattern = "+",
				Padding = 39
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_ThreeDigits",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_ThreeDigits_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_ThreeDigits_Caption_Desc,
				Pattern = "\\d{3}",
				Padding = 33
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_BeginOrEndOfWord",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_BeginOrEndOfWord_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_BeginOrEndOfWord_Caption_Desc,
				Pattern = "\\b",
				Padding = 38,
				BeginGroup = true
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_BeginOfLine",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_BeginOfLine_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_BeginOfLine_Caption_Desc,
				Pattern = "^",
				Padding = 39
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_LineBreak",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_LineBreak_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_LineBreak_Caption_Desc,
				Pattern = ".$",
				Padding = 39
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_LineEnd",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_LineEnd_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_LineEnd_Caption_Desc,
				Pattern = "\\w\\r?\\n",
				Padding = 28
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_ImplicitlyNumber",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_ImplicitlyNumber_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_ImplicitlyNumber_Caption_Desc,
				Pattern = "(dog|cat)",
				Padding = 26,
				BeginGroup = true
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_Backreference",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_Backreference_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_Backreference_Caption_Desc,
				Pattern = "\\1",
				Padding = 38
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_CaptureSubexpression",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_CaptureSubexpression_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_CaptureSubexpression_Caption_Desc,
				Pattern = "(?<pet>dog|cat)",
				Padding = 13
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_BackreferenceSubexpression",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_BackreferenceSubexpression_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_BackreferenceSubexpression_Caption_Desc,
				Pattern = "\\k<pet>",
				Padding = 27
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_StringInsideQuotes",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_StringInsideQuotes_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_StringInsideQuotes_Caption_Desc,
				Pattern = "((\\\".+?\\\")|('.+?'))",
				Padding = 13,
				BeginGroup = true
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_Hexadecimal",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_Hexadecimal_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_Hexadecimal_Caption_Desc,
				Pattern = "0[xX][0-9a-fA-F]+",
				Padding = 11
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_IntegersAndDecimals",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_IntegersAndDecimals_Caption_Exp,
				Description = CompareSR.CustomWildCardsValueEditor_biRegex_IntegersAndDecimals_Caption_Desc,
				Pattern = "\\b[0-9]*\\.*[0-9]+\\b",
				Padding = 8
			});
			items.Add(new RegexMenuItem
			{
				Name = "biRegex_Help",
				Expression = CompareSR.CustomWildCardsValueEditor_biRegex_RegexHelp_Caption,
				BeginGroup = true
			});
			// Ids are list positions, so reordering entries changes their Ids.
			int i;
			for (i = 0; i < items.Count; i++)
			{
				AddRegexMenuItem(i, items[i]);
			}
			regexPopup.Manager = barManager;
			regexPopup.Name = "regexPopup";
			((ISupportInitialize)regexPopup).EndInit();
		}
		
		/// <summary>
		/// Replaces the selection, or inserts at the caret, with the item's pattern string, then
		/// puts the caret back at the old selection start, in front of the inserted text. Example:
		/// in "abcd" with "bc" selected (start 1, length 2), choosing ".*" gives "a.*d" with the
		/// caret at 1.
		/// </summary>
		private void InsertRegexItem(BarItem item)
		{
			TextEdit editor = edStringValue;
			StringBuilder text = new StringBuilder(editor.Text);
			int selectionStart = editor.SelectionStart;
			string pattern = item.Tag as string;
			if (editor.SelectionLength != 0)
			{
				text.Remove(editor.SelectionStart, editor.SelectionLength);
			}
			// The editor's selection has not changed yet, because only the builder was edited, so
			// SelectionStart is still the right insertion index after the removal.
			text.Insert(editor.SelectionStart, pattern);
			editor.Text = text.ToString();
			editor.Focus();
			editor.SelectionLength = 0;
			editor.SelectionStart = selectionStart;
		}
		
		/// <summary>
		/// Opens the regex help page with the shell's default handler for the URL.
		/// </summary>
		private void ShowRegexHelp()
		{
			Process.Start("https://msdn.microsoft.com/query/dev14.query?appId=Dev14IDEF1&l=EN-US&k=k(vs.netregularexpressionhelp);k(TargetFrameworkMoniker-.NETFramework,Version%3Dv4.5.2)&rd=true");
		}
		
		/// <summary>
		/// Plain items, whose tag has bit 32768 clear, replace the selection with one RegexStrings
		/// entry and move the caret past it. Flagged items insert a prefix before and a suffix
		/// after the selection and leave the caret just after the prefix, which is at the start of
		/// the wrapped text.
		/// </summary>
		private void InsertWildcardItem(BarItem item)
		{
			TextEdit editor = edStringValue;
			StringBuilder text = new StringBuilder(editor.Text);
			int kind = (int)item.Tag;
			int caretPosition = editor.SelectionStart;
			bool keepCaretInside = true;
			if ((kind & 32768) == 0)
			{
				string insertion = PatternBuilder.RegexStrings[kind];
				// The item tagged 21 always inserts a comma. RegexStrings[21] is still read first,
				// so that index must exist.
				if (kind == 21)
				{
					insertion = ",";
				}
				if (editor.SelectionLength != 0)
				{
					text.Remove(editor.SelectionStart, editor.SelectionLength);
				}
				text.Insert(editor.SelectionStart, insertion);
				caretPosition += insertion.Length;
			}
			else
			{
				// -32769 is ~32768, so this clears only the flag bit: 32768 gives 0, 32784 gives
				// 16 and 32786 gives 18.
				kind &= -32769;
				string prefix;
				string suffix;
				switch (kind)
				{
				case 0:
				{
					// With a selection, kind 0 wraps the selected text in RegexStrings[19] and
					// RegexStrings[6] + RegexStrings[0]. Without one, it just inserts
					// RegexStrings[0] and the caret skips past it.
					if (editor.SelectionLength > 0)
					{
						prefix = PatternBuilder.RegexStrings[19];
						suffix = PatternBuilder.RegexStrings[6] + PatternBuilder.RegexStrings[kind];
					}
					else
					{
						keepCaretInside = false;
						prefix = string.Empty;
						suffix = PatternBuilder.RegexStrings[kind];
					}
					break;
				}
				case 16:
				case 18:
				{
					prefix = PatternBuilder.RegexStrings[kind];
					suffix = PatternBuilder.RegexStrings[7];
					break;
				}
				default:
				{
					prefix = PatternBuilder.RegexStrings[20];
					suffix = PatternBuilder.RegexStrings[8];
					break;
				}
				}
				// The suffix goes in first, at the end of the selection, so the selection start is
				// still a valid index when the prefix is inserted. Example: "abc" with "b"
				// selected becomes "a" + prefix + "b" + suffix + "c".
				text.Insert(editor.SelectionStart + editor.SelectionLength, suffix);
				text.Insert(editor.SelectionStart, prefix);
				caretPosition += prefix.Length;
				if (!keepCaretInside)
				{
					// Moves the caret past the suffix. In the only case that clears
					// keepCaretInside the selection length is zero, so only the suffix length is
					// added.
					caretPosition += editor.SelectionLength + suffix.Length;
				}
			}
			editor.Text = text.ToString();
			editor.Focus();
			editor.SelectionLength = 0;
			editor.SelectionStart = caretPosition;
		}
		
		/// <summary>
		/// The regex check box, not the menu the item came from, picks the inserter. It matches the
		/// menu because the button handler shows the popup for the current mode.
		/// </summary>
		private void barManager_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item.Tag == null)
			{
				ShowRegexHelp();
				return;
			}
			if (chRegexEdit.Checked)
			{
				InsertRegexItem(e.Item);
				return;
			}
			InsertWildcardItem(e.Item);
		}
		
		/// <summary>
		/// Rejects empty text and, in wildcard mode, any mask whose wildcard form does not compile
		/// as a case-insensitive regex. Both failures throw MessageException, so DialogResult stays
		/// unset and the dialog remains open. On success, the raw editor text is stored, not the
		/// merged form.
		/// </summary>
		private void btOk_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(edStringValue.Text))
			{
				throw new MessageException(DbErrorsRes.CustomWildCardsValueEditor_NoValue);
			}
			string mergedValue = CompareUtils.MergeRegularExpression(edStringValue.Text);
			if (!chRegexEdit.Checked && CompareUtils.HasWildCard(mergedValue))
			{
				try
				{
					// The Regex is built only to test that the pattern compiles, and the instance
					// is discarded.
					new Regex(MiscUtils.MakePattern(mergedValue, false), RegexOptions.IgnoreCase);
				}
				catch (Exception ex)
				{
					throw new MessageException(ErrorsRes.InvalidValue, ex);
				}
			}
			editedValue = edStringValue.Text;
			base.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
		
		/// <summary>
		/// Edit coordinates are relative to the panel, so the editor's top-right corner is mapped
		/// to the screen through its parent before the popup opens there.
		/// </summary>
		private void edStringValue_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			(chRegexEdit.Checked ? regexPopup : wildcardPopup).ShowPopup(edStringValue.Parent.PointToScreen(new System.Drawing.Point(edStringValue.Right, edStringValue.Top)));
		}
		
		/// <summary>
		/// Converts only while canConvertValue holds. The change handler is detached around the
		/// write, so the text this method sets does not count as a user edit and clear the flag.
		/// The finally block reattaches the handler even if conversion throws.
		/// </summary>
		private void chRegexEdit_CheckedChanged(object sender, EventArgs e)
		{
			if (!canConvertValue)
			{
				return;
			}
			edStringValue.EditValueChanged -= edStringValue_EditValueChanged;
			string text = (string)edStringValue.EditValue;
			try
			{
				text = ConvertMask(text, UseRegularExpression);
				edStringValue.EditValue = text;
			}
			finally
			{
				edStringValue.EditValueChanged += edStringValue_EditValueChanged;
			}
		}
		
		/// <summary>
		/// Turns each "*" into ".*" for regex mode, and each ".*" back into "*" for wildcard mode.
		/// For example, "ab*c" becomes "ab.*c" and back again. Other regex syntax is left as is,
		/// and a null mask makes Regex.Replace throw.
		/// </summary>
		private static string ConvertMask(string mask, bool toRegularExpression)
		{
			string pattern = "";
			string replacement = "";
			if (toRegularExpression)
			{
				pattern = "\\*";
				replacement = ".*";
			}
			else
			{
				pattern = "\\.\\*";
				replacement = "*";
			}
			return Regex.Replace(mask, pattern, replacement);
		}
		
		/// <summary>
		/// Any change to the text, typed or inserted from a menu, stops automatic conversion for
		/// the rest of the dialog's life, because nothing sets the flag to true again.
		/// </summary>
		private void edStringValue_EditValueChanged(object sender, EventArgs e)
		{
			canConvertValue = false;
		}
	}
}
