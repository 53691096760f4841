namespace Devart.Shell.Controls
{
	public static class ControlsRes
	{
		public static string AboutForm_btOk_Text
		{
			get { return "OK"; }
		}

		public static string AboutForm_btViewSysInfo_Text
		{
			get { return "View System Info"; }
		}

		public static string AboutForm_lbEdition_Text
		{
			get { return "Edition:"; }
		}

		public static string AboutForm_lbOrder_Text
		{
			get { return "Order now"; }
		}

		public static string AboutForm_lbSupport_Text
		{
			get { return "Support:"; }
		}

		public static string AboutForm_lbVersion_Text
		{
			get { return "Version:"; }
		}

		public static string AboutForm_lbVisualStudioGalleryLink_Text
		{
			get { return "Rate on Visual Studio Gallery"; }
		}

		public static string AboutForm_lbWarning_Text
		{
			get { return "Warning: This computer program is protected by copyright law and international treaties. Unauthorized reproduction or distribution of this program, or any portion of it, may result in severe civil and criminal penalties, and will be prosecuted to the maximum extent possible under the law."; }
		}

		public static string AboutForm_lbWeb_Text
		{
			get { return "Web:"; }
		}

		public static string AboutForm_this_Text
		{
			get { return "About {0}"; }
		}

		public static string CustomValueEditor_btCancel_Text
		{
			get { return "Cancel"; }
		}

		public static string CustomValueEditor_btOk_Text
		{
			get { return "OK"; }
		}

		public static string CustomValueEditor_this_Text
		{
			get { return "Edit Value"; }
		}

		public static string FormCustomizeColumns_btCancel_Text
		{
			get { return "Cancel"; }
		}

		public static string FormCustomizeColumns_btOk_Text
		{
			get { return "OK"; }
		}

		public static string FormCustomizeColumns_chkAll_Properties_Caption
		{
			get { return "Select / Deselect &all"; }
		}

		public static string FormCustomizeColumns_chkSort_Properties_Caption
		{
			get { return "&Sort alphabetically"; }
		}

		public static string FormCustomizeColumns_this_Text
		{
			get { return "Visible Columns"; }
		}

		public static string SavePromptForm_btCancel_Text
		{
			get { return "Cancel"; }
		}

		public static string SavePromptForm_btNo_Text
		{
			get { return "&No"; }
		}

		public static string SavePromptForm_btYes_Text
		{
			get { return "&Yes"; }
		}

		public static string SavePromptForm_lbPrompt_Text
		{
			get { return "&Save changes to the following items?"; }
		}
	}
}
