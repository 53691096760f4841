using Devart.Shell.Controls;
using Devart.Shell;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Compare
{
    /// <summary>
    /// Options user control which represent option page for <b>scripts folder structure options</b>.
    /// </summary>
	public class ScriptsFolderStructureOptionsPage : BaseOptionsControl
	{
        protected ScriptsFolderSynchronizationOptionGroup OptionGroup
        {get; private set;}

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <b>ScriptsFolderStructureOptionsPage</b> class.
		/// </summary>
		public ScriptsFolderStructureOptionsPage()
		{
		}
		#endregion

        /// <summary>
        /// Help keyword which should be shown for current option-dialog page at present moment.
        /// </summary>
        public override string HelpKeyword
        {
            get
            {
                return DbHelpKeywords.OptionsScriptsFolderStructure;
            }
        }

		#region Methods

        /// <summary>
        /// Loads options from the option manager or option group to this control's contols.
        /// </summary>
        public override void LoadToControls()
        {
            base.LoadToControls();
            OptionGroup = (ScriptsFolderSynchronizationOptionGroup)ServiceManager.Options.StartEditGroup("ScriptsFolderSynchronization");
        }

        /// <summary>
        /// Applies changes from this form to the global options set or the option group.
        /// </summary>
        public override void ApplyChanges()
        {
            base.ApplyChanges();
            ServiceManager.Options.FinishEditGroup("ScriptsFolderSynchronization", true);
        }

        /// <summary>
        /// Discards changes in this form to the global options set.
        /// </summary>
        public override void DiscardChanges()
        {
            base.DiscardChanges();
            ServiceManager.Options.FinishEditGroup("ScriptsFolderSynchronization", false);
        }

		#endregion
	}
}
