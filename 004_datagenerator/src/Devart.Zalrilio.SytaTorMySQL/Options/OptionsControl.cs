/*
 * Options page that edits one boolean environment setting through a check box. LoadToControls
 * opens an edit session on the general group and copies the stored value into the box.
 * ApplyChanges writes the box back and closes the session with true, while DiscardChanges closes
 * it with false. Both closing methods rely on that session and on the group field, so
 * LoadToControls must run first.
 */
using System.Windows.Forms;
using Devart.Shell.Controls;

using Devart.SytaTor;
using Devart.Shell;

namespace OptionsPages
{
	/// <summary>
	/// General environment options page
	/// </summary>
	internal partial class GeneralOptionsControl : BaseOptionsControl
	{
		private IOptionGroup group;

		#region Constructor, Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public GeneralOptionsControl() : base()
		{
			InitializeComponent();
			InitializeLanguage();
			// The check box is made visible only under Visual Studio; other hosts keep the
			// designer setting.
			if (ServiceManager.Shell.IdeType == IdeType.VisualStudio)
				chCkUpdates.Visible = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region HelpKeyword

		public override string HelpKeyword
		{
			get
			{
				return Devart.Shell.Common.CommonHelpKeywords.OptionsEnvironment;
			}
		}

		#endregion

		#region Public methods
		public override void LoadToControls()
		{
            group = ServiceManager.Options.StartEditGroup(SytaTorUtils.Options.EnvironmentGeneralGroupName);
            chCkUpdates.Checked = (bool)group.GetValue(SytaTorUtils.Options.EnvironmentGeneralValueName);
        }

		public override void ApplyChanges()
		{
            group.SetValue(SytaTorUtils.Options.EnvironmentGeneralValueName, chCkUpdates.Checked);
            ServiceManager.Options.FinishEditGroup(SytaTorUtils.Options.EnvironmentGeneralGroupName, true);
		}

		public override void DiscardChanges()
		{
			base.DiscardChanges();
            ServiceManager.Options.FinishEditGroup(SytaTorUtils.Options.EnvironmentGeneralGroupName, false);
        }
		#endregion
	}
}
