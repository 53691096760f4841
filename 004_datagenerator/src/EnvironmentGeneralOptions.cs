/*
 * Builds an options page with a skin picker, a startup-action picker, several environment check
 * boxes and two count spinners. The constructor lays out the controls, sets their captions and
 * fills both combo boxes, with feature checks deciding which startup actions appear and whether
 * the statistics check box is shown. LoadToControls opens an edit session on an option group,
 * keeps it in optionGroup and copies stored values into the controls. ValidateControls checks the
 * two counts, ApplyChanges writes the controls back and commits the session, and DiscardChanges
 * closes it without saving, so LoadToControls must run before either of those two.
 */
using System;

using DevExpress.XtraEditors;

using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Controls;
using StartPageAction = bo.StartupMode;
using ogPAksep82HK5YnJOju;

namespace EnvironmentGeneralOptions
{
	[OptionPage(Id = "EnvGeneral", Order = 0, Category = "Environment", Name = "General", Resource = typeof(GlossaryRes))]
	[EnvironmentOptionPageCategory()]
    internal class GeneralOptionsControl : BaseOptionsControl
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl lblStartup;
        private DevExpress.XtraEditors.ComboBoxEdit cmbStartup;
        private DevExpress.XtraEditors.LabelControl lblSkin;
        private DevExpress.XtraEditors.ComboBoxEdit cmbSkin;
        private DevExpress.XtraEditors.CheckEdit chkMainFormSkin;
        private DevExpress.XtraEditors.LabelControl lblEnvironment;
        private DevExpress.XtraEditors.LabelControl lblRecentlyUsed;
        private DevExpress.XtraEditors.CheckEdit chkSendStatistics;
        private DevExpress.XtraEditors.CheckEdit chkShowStatusBar;
        private DevExpress.XtraEditors.CheckEdit chkShowSplash;
        private DevExpress.XtraEditors.LabelControl lblDisplayWindows;
        private DevExpress.XtraEditors.SpinEdit spnWindowsCount;
        private DevExpress.XtraEditors.SpinEdit spnRecentCount;
        private DevExpress.XtraEditors.LabelControl lblMenuItems;
        private DevExpress.XtraEditors.LabelControl lblDisplayRecent;
        private DevExpress.XtraEditors.CheckEdit chkCheckUpdates;
        private DevExpress.XtraEditors.LabelControl lblSettings;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        /// <summary>
        /// Edit session opened by LoadToControls; it stays null until then, and ApplyChanges
        /// dereferences it without a check.
        /// </summary>
        private IOptionGroup optionGroup;
        /// <summary>
        /// Cached enum type, used by GetStyleCaption for reflection on the style members; it is set
        /// in the constructor before the skin list is filled.
        /// </summary>
        private Type visualStyleType;
        private System.Windows.Forms.TableLayoutPanel tlpStartup;

		public GeneralOptionsControl()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();
            // InitializeComponent must run first because LocalizeControls and the list-filling
            // code below touch the controls it creates, and LocalizeControls overwrites the
            // captions it sets.
            visualStyleType = typeof(VisualStyle);
            LocalizeControls();

            // Enum.GetValues returns the defined values in ascending order of their underlying
            // numbers, so the skin list follows that order.
            foreach (VisualStyle s in Enum.GetValues(visualStyleType))
            {
                // The switch acts as an allow-list. For the six listed underlying values, break
                // leaves the switch and reaches the Add below. Every other value hits continue and
                // is skipped, so a value of 7 is listed and a value of 9 is not.
                switch ((int)s)
                {
                    case 6:
                    case 7:
                    case 8:
                    case 13:
                    case 14:
                    case 15:
                        break;
                    default:
                        {
                            continue;
                        }
                }

                cmbSkin.Properties.Items.Add(
                    new VisualStyleOption(GetStyleCaption(s), s));
            }

            if (ServiceManager.Features.IsAvailable(ResourceStringLookup.Dn2jV6t8SZ(1632)))
            {
                cmbStartup.Properties.Items.Add(new StartPageOption(StartPageAction.ShowStartPage, StudioSR.StartPageShowStartPage));
            }

            if (ServiceManager.Features.IsAvailable(ResourceStringLookup.Dn2jV6t8SZ(5294)))
            {
                cmbStartup.Properties.Items.Add(new StartPageOption(StartPageAction.LoadLastProject, StudioSR.StartPageLoadLastProject));
            }
            if (ServiceManager.Features.IsAvailable(ResourceStringLookup.Dn2jV6t8SZ(1426)))
            {
                cmbStartup.Properties.Items.Add(new StartPageOption(StartPageAction.CompareData, StudioSR.StartPageShowDataComparisonWizard));
            }
            if (ServiceManager.Features.IsAvailable(ResourceStringLookup.Dn2jV6t8SZ(1478)))
            {
                cmbStartup.Properties.Items.Add(new StartPageOption(StartPageAction.CompareSchema, StudioSR.StartPageShowSchemaComparisonWizard));
            }
            
            // Exactly one of CreateQuery or CreateSql is offered, depending on this feature check.
            if (ServiceManager.Features.IsAvailable(ResourceStringLookup.Dn2jV6t8SZ(14704)))
            {
                cmbStartup.Properties.Items.Add(new StartPageOption(StartPageAction.CreateQuery, StudioSR.StartPageCreateQuery));
            }
            else
            {
                cmbStartup.Properties.Items.Add(new StartPageOption(StartPageAction.CreateSql, StudioSR.StartPageCreateSql));
            }

            // ShowEmptyPage is added unconditionally, so it is always the last entry.
            cmbStartup.Properties.Items.Add(new StartPageOption(StartPageAction.ShowEmptyPage, StudioSR.StartPageShowEmpty));
            // InitializeComponent never places chkSendStatistics, leaving row 7 of tlpMain empty.
            // The check box becomes visible only when this feature is available, and
            // LoadToControls and ApplyChanges repeat the same check before touching its value.
            if (ServiceManager.Features.IsAvailable(ResourceStringLookup.Dn2jV6t8SZ(14754)))
            {
                tlpMain.Controls.Add(chkSendStatistics, 0, 7);
                tlpMain.SetColumnSpan(chkSendStatistics, 3);
            }

            // Selects the first entry as a default. LoadToControls replaces this with the stored
            // action.
            cmbStartup.SelectedIndex = 0;
        }

		private string GetStyleCaption(VisualStyle style)
		{
			// Reads the member named after the enum value and takes its first
			// StringResourceAttribute. Values with no such attribute fall back to their enum name.
			object[] attributes = visualStyleType.GetMember(style.ToString())[0].GetCustomAttributes(typeof(StringResourceAttribute), false);
			if (attributes.Length == 0)
			{
				return style.ToString();
			}
			// The attribute's localized text is used with every occurrence of the looked-up
			// substring removed.
			return ((StringResourceAttribute)attributes[0]).GetValue().Replace(ResourceStringLookup.Dn2jV6t8SZ(12662), "");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

        public override void LoadToControls()
        {
            base.LoadToControls();
            // Starts the edit session that ApplyChanges commits or DiscardChanges abandons. The
            // casts below unbox, so each stored value must be exactly a bool or int, otherwise an
            // InvalidCastException is thrown.
            optionGroup = ServiceManager.Options.StartEditGroup(ResourceStringLookup.Dn2jV6t8SZ(92));
            chkCheckUpdates.Checked = (bool)optionGroup.GetValue(ResourceStringLookup.Dn2jV6t8SZ(106));
            chkShowStatusBar.Checked = (bool)optionGroup.GetValue(ResourceStringLookup.Dn2jV6t8SZ(14776));
            chkShowSplash.Checked = (bool)optionGroup.GetValue(ResourceStringLookup.Dn2jV6t8SZ(14806));
            if (ServiceManager.Features.IsAvailable(ResourceStringLookup.Dn2jV6t8SZ(14754)))
            {
                chkSendStatistics.Checked = (bool)optionGroup.GetValue(ResourceStringLookup.Dn2jV6t8SZ(14830));
            }

            spnWindowsCount.Value = (int)optionGroup.GetValue(ResourceStringLookup.Dn2jV6t8SZ(14866));
            spnRecentCount.Value = (int)optionGroup.GetValue(ResourceStringLookup.Dn2jV6t8SZ(14910));
            chkMainFormSkin.Checked = (bool)optionGroup.GetValue(ResourceStringLookup.Dn2jV6t8SZ(14940));
            // When the stored style was filtered out of the list, no entry matches and the combo
            // keeps its current selection. ApplyChanges then writes nothing for the skin unless an
            // item is selected.
            VisualStyle s = (VisualStyle)optionGroup.GetValue(ResourceStringLookup.Dn2jV6t8SZ(14980));
            for (int i = 0; i < cmbSkin.Properties.Items.Count; ++i)
            {
                if ((((VisualStyleOption)cmbSkin.Properties.Items[i]).GetVisualStyle()) == s)
                {
                    cmbSkin.SelectedIndex = i;
                    break;
                }
            }

            // With one entry or none there is no choice to make, so the picker and its label are
            // disabled. ApplyChanges skips a disabled picker.
            if (cmbStartup.Properties.Items.Count <= 1)
            {
                cmbStartup.Enabled = false;
                lblStartup.Enabled = false;
            }
            else
            {
                StartPageAction q = (StartPageAction)optionGroup.GetValue(ResourceStringLookup.Dn2jV6t8SZ(15006));

                // When this feature is available, the stored action is ignored and ShowStartPage
                // is shown. The picker is disabled, so the stored action is not overwritten on
                // apply.
                if(ServiceManager.Features.IsAvailable(ResourceStringLookup.Dn2jV6t8SZ(15036)))
                {
                    q = StartPageAction.ShowStartPage;
                    cmbStartup.Enabled = false;
                }

                int i = 0;
                for (; i < cmbStartup.Properties.Items.Count; ++i)
                {
                    if ((((StartPageOption)cmbStartup.Properties.Items[i]).GetStartPage()) == q)
                    {
                        break;
                    }
                }
                // A stored action that is not in the list leaves the picker with no selection
                // (-1). ApplyChanges then finds no selected option and keeps the stored value.
                if (i < cmbStartup.Properties.Items.Count)
                {
                    cmbStartup.SelectedIndex = i;
                }
                else
                {
                    cmbStartup.SelectedIndex = -1;
                }
            }
        }

        public override void ApplyChanges()
        {
            base.ApplyChanges();


            if (ServiceManager.Features.IsAvailable(ResourceStringLookup.Dn2jV6t8SZ(14754)))
            {
                optionGroup.SetValue(ResourceStringLookup.Dn2jV6t8SZ(14830), (object)chkSendStatistics.Checked);
            }

            optionGroup.SetValue(ResourceStringLookup.Dn2jV6t8SZ(106), (object)chkCheckUpdates.Checked);
            optionGroup.SetValue(ResourceStringLookup.Dn2jV6t8SZ(14776), (object)chkShowStatusBar.Checked);
            optionGroup.SetValue(ResourceStringLookup.Dn2jV6t8SZ(14806), (object)chkShowSplash.Checked);

            int i = Convert.ToInt32(spnWindowsCount.Value);
            int j = Convert.ToInt32(spnRecentCount.Value);

            // Both counts are written only when both lie in 1..24. For example, 5 and 30 write
            // neither, leaving both stored values unchanged.
            if (i >= 1 && i <= 24 && j >= 1 && j <= 24)
            {
                optionGroup.SetValue(ResourceStringLookup.Dn2jV6t8SZ(14866), (object)i);
                optionGroup.SetValue(ResourceStringLookup.Dn2jV6t8SZ(14910), (object)j);
            }

            if (cmbStartup.Enabled)
            {
                StartPageAction? startPageCommand = null;
                int selectedIndex = cmbStartup.SelectedIndex;
                if (selectedIndex >= 0 && selectedIndex < cmbStartup.Properties.Items.Count)
                {
                    startPageCommand = ((StartPageOption)cmbStartup.Properties.Items[selectedIndex]).GetStartPage();
                }

                if (startPageCommand != null)
                {
                    optionGroup.SetValue(ResourceStringLookup.Dn2jV6t8SZ(15006), startPageCommand.Value);
                    // Also sets a flag in a separate option group outside the edit session. The
                    // flag is true only for ShowEmptyPage or LoadLastProject.
                    ServiceManager.Options.SetValue(ResourceStringLookup.Dn2jV6t8SZ(15096), ResourceStringLookup.Dn2jV6t8SZ(14574), startPageCommand == StartPageAction.ShowEmptyPage || startPageCommand == StartPageAction.LoadLastProject);
                }
            }

            // SelectedItem is null when nothing is selected, so the stored skin is kept. The check
            // box value below is always written.
            VisualStyleOption selectedStyle = cmbSkin.SelectedItem as VisualStyleOption;
            if (selectedStyle != null)
            {
                optionGroup.SetValue(ResourceStringLookup.Dn2jV6t8SZ(14980), selectedStyle.GetVisualStyle());
            }
            optionGroup.SetValue(ResourceStringLookup.Dn2jV6t8SZ(14940), chkMainFormSkin.Checked);
            // Passing true commits every value set in this session.
            ServiceManager.Options.FinishEditGroup(ResourceStringLookup.Dn2jV6t8SZ(92), true);
        }

        public override void DiscardChanges()
        {
            base.DiscardChanges();
            // Passing false closes the session opened in LoadToControls without saving its values.
            ServiceManager.Options.FinishEditGroup(ResourceStringLookup.Dn2jV6t8SZ(92), false);
        }

        public override bool ValidateControls()
        {
            // The base result is returned unchanged once both counts pass, so a failed base
            // validation still returns false.
            bool c = base.ValidateControls();


            // Parses the displayed text rather than Value. Text such as "abc" makes Convert throw
            // FormatException, and "30" fails the range check. Any exception, including the
            // MessageException thrown inside, is turned into the same MessageException by the
            // catch.
            try
            {
                int i = Convert.ToInt32(spnWindowsCount.Text);
                if (i < 1 || i > 24)
                {
                    throw new MessageException(StudioSR.InvalidMruCount);
                }
                int j = Convert.ToInt32(spnRecentCount.Text);
                if (j < 1 || j > 24)
                {
                    throw new MessageException(StudioSR.InvalidMruCount);
                }
            }
            catch (Exception)
            {
                throw new MessageException(StudioSR.InvalidMruCount);
            }

            return c;
        }

        /// <summary>
        /// Adds children to the table layouts and configures them between SuspendLayout and
        /// BeginInit calls and the matching EndInit and ResumeLayout at the end. tlpMain has 14
        /// rows; the last is a 100% row that absorbs spare height. The startup label and combo sit
        /// in a nested one-row table at row 6, and both spinners are limited to 1..24, matching
        /// ValidateControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblSettings = new DevExpress.XtraEditors.LabelControl();
            this.lblSkin = new DevExpress.XtraEditors.LabelControl();
            this.cmbSkin = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkMainFormSkin = new DevExpress.XtraEditors.CheckEdit();
            this.lblEnvironment = new DevExpress.XtraEditors.LabelControl();
            this.lblStartup = new DevExpress.XtraEditors.LabelControl();
            this.cmbStartup = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkCheckUpdates = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowSplash = new DevExpress.XtraEditors.CheckEdit();
            this.chkShowStatusBar = new DevExpress.XtraEditors.CheckEdit();
            this.lblDisplayWindows = new DevExpress.XtraEditors.LabelControl();
            this.spnWindowsCount = new DevExpress.XtraEditors.SpinEdit();
            this.lblMenuItems = new DevExpress.XtraEditors.LabelControl();
            this.lblDisplayRecent = new DevExpress.XtraEditors.LabelControl();
            this.spnRecentCount = new DevExpress.XtraEditors.SpinEdit();
            this.lblRecentlyUsed = new DevExpress.XtraEditors.LabelControl();
            this.chkSendStatistics = new DevExpress.XtraEditors.CheckEdit();
            this.tlpStartup = new System.Windows.Forms.TableLayoutPanel();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSkin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSkin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMainFormSkin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMainFormSkin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStartup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCheckUpdates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCheckUpdates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSplash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSplash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowStatusBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowStatusBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnWindowsCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnWindowsCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecentCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecentCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendStatistics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendStatistics)).BeginInit();
            this.tlpStartup.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.lblSettings, 0, 0);
            this.tlpMain.Controls.Add(this.lblSkin, 0, 1);
            this.tlpMain.Controls.Add(this.cmbSkin, 0, 2);
            this.tlpMain.Controls.Add(this.chkMainFormSkin, 0, 4);
            this.tlpMain.Controls.Add(this.lblEnvironment, 0, 5);
            this.tlpMain.Controls.Add(this.chkCheckUpdates, 0, 8);
            this.tlpMain.Controls.Add(this.chkShowSplash, 0, 9);
            this.tlpMain.Controls.Add(this.chkShowStatusBar, 0, 10);
            this.tlpMain.Controls.Add(this.lblDisplayWindows, 0, 11);
            this.tlpMain.Controls.Add(this.spnWindowsCount, 1, 11);
            this.tlpMain.Controls.Add(this.lblMenuItems, 2, 11);
            this.tlpMain.Controls.Add(this.lblDisplayRecent, 0, 12);
            this.tlpMain.Controls.Add(this.spnRecentCount, 1, 12);
            this.tlpMain.Controls.Add(this.lblRecentlyUsed, 2, 12);
            this.tlpMain.Controls.Add(this.tlpStartup, 0, 6);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = ResourceStringLookup.Dn2jV6t8SZ(354);
            this.tlpMain.RowCount = 14;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(558, 378);
            this.tlpMain.TabIndex = 0;
            // 
            // lblSettings
            // 
            this.lblSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblSettings.Appearance.Font = new System.Drawing.Font(ResourceStringLookup.Dn2jV6t8SZ(152), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSettings.Appearance.Options.UseFont = true;
            this.lblSettings.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tlpMain.SetColumnSpan(this.lblSettings, 3);
            this.lblSettings.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.lblSettings.LineVisible = true;
            this.lblSettings.Location = new System.Drawing.Point(2, 0);
            this.lblSettings.Margin = new System.Windows.Forms.Padding(2, 0, 0, 8);
            this.lblSettings.Name = ResourceStringLookup.Dn2jV6t8SZ(168);
            this.lblSettings.Size = new System.Drawing.Size(607, 13);
            this.lblSettings.TabIndex = 0;
            this.lblSettings.Text = ResourceStringLookup.Dn2jV6t8SZ(15132);
            // 
            // lblSkin
            // 
            this.lblSkin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tlpMain.SetColumnSpan(this.lblSkin, 3);
            this.lblSkin.Location = new System.Drawing.Point(10, 21);
            this.lblSkin.Margin = new System.Windows.Forms.Padding(10, 0, 0, 4);
            this.lblSkin.Name = ResourceStringLookup.Dn2jV6t8SZ(15166);
            this.lblSkin.Size = new System.Drawing.Size(23, 13);
            this.lblSkin.TabIndex = 1;
            this.lblSkin.Text = ResourceStringLookup.Dn2jV6t8SZ(15182);
            // 
            // cmbSkin
            // 
            this.tlpMain.SetColumnSpan(this.cmbSkin, 3);
            this.cmbSkin.Location = new System.Drawing.Point(8, 38);
            this.cmbSkin.Margin = new System.Windows.Forms.Padding(8, 0, 0, 8);
            this.cmbSkin.Name = ResourceStringLookup.Dn2jV6t8SZ(15198);
            this.cmbSkin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbSkin.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbSkin.Size = new System.Drawing.Size(200, 20);
            this.cmbSkin.TabIndex = 2;
            // 
            // chkMainFormSkin
            // 
            this.tlpMain.SetColumnSpan(this.chkMainFormSkin, 3);
            this.chkMainFormSkin.Location = new System.Drawing.Point(8, 66);
            this.chkMainFormSkin.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.chkMainFormSkin.Name = ResourceStringLookup.Dn2jV6t8SZ(15214);
            this.chkMainFormSkin.Properties.AutoWidth = true;
            this.chkMainFormSkin.Properties.Caption = ResourceStringLookup.Dn2jV6t8SZ(15248);
            this.chkMainFormSkin.Size = new System.Drawing.Size(125, 19);
            this.chkMainFormSkin.TabIndex = 4;
            // 
            // lblEnvironment
            // 
            this.lblEnvironment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblEnvironment.Appearance.Font = new System.Drawing.Font(ResourceStringLookup.Dn2jV6t8SZ(152), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblEnvironment.Appearance.Options.UseFont = true;
            this.lblEnvironment.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.tlpMain.SetColumnSpan(this.lblEnvironment, 3);
            this.lblEnvironment.LineVisible = true;
            this.lblEnvironment.Location = new System.Drawing.Point(2, 101);
            this.lblEnvironment.Margin = new System.Windows.Forms.Padding(2, 16, 0, 8);
            this.lblEnvironment.Name = ResourceStringLookup.Dn2jV6t8SZ(15296);
            this.lblEnvironment.Size = new System.Drawing.Size(607, 14);
            this.lblEnvironment.TabIndex = 5;
            this.lblEnvironment.Text = ResourceStringLookup.Dn2jV6t8SZ(15348);
            // 
            // lblStartup
            // 
            this.lblStartup.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStartup.Location = new System.Drawing.Point(0, 3);
            this.lblStartup.Margin = new System.Windows.Forms.Padding(0);
            this.lblStartup.Name = ResourceStringLookup.Dn2jV6t8SZ(15392);
            this.lblStartup.Size = new System.Drawing.Size(53, 13);
            this.lblStartup.TabIndex = 5;
            this.lblStartup.Text = ResourceStringLookup.Dn2jV6t8SZ(15410);
            // 
            // cmbStartup
            // 
            this.cmbStartup.Location = new System.Drawing.Point(69, 0);
            this.cmbStartup.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.cmbStartup.Name = ResourceStringLookup.Dn2jV6t8SZ(15438);
            this.cmbStartup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbStartup.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cmbStartup.Size = new System.Drawing.Size(200, 20);
            this.cmbStartup.TabIndex = 6;
            // 
            // chkCheckUpdates
            // 
            this.tlpMain.SetColumnSpan(this.chkCheckUpdates, 3);
            this.chkCheckUpdates.Location = new System.Drawing.Point(8, 157);
            this.chkCheckUpdates.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.chkCheckUpdates.Name = ResourceStringLookup.Dn2jV6t8SZ(224);
            this.chkCheckUpdates.Properties.AutoWidth = true;
            this.chkCheckUpdates.Properties.Caption = ResourceStringLookup.Dn2jV6t8SZ(276);
            this.chkCheckUpdates.Size = new System.Drawing.Size(209, 19);
            this.chkCheckUpdates.TabIndex = 5;
            // 
            // chkShowSplash
            // 
            this.tlpMain.SetColumnSpan(this.chkShowSplash, 3);
            this.chkShowSplash.Location = new System.Drawing.Point(8, 184);
            this.chkShowSplash.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.chkShowSplash.Name = ResourceStringLookup.Dn2jV6t8SZ(15456);
            this.chkShowSplash.Properties.AutoWidth = true;
            this.chkShowSplash.Properties.Caption = ResourceStringLookup.Dn2jV6t8SZ(15486);
            this.chkShowSplash.Size = new System.Drawing.Size(169, 19);
            this.chkShowSplash.TabIndex = 7;
            // 
            // chkShowStatusBar
            // 
            this.tlpMain.SetColumnSpan(this.chkShowStatusBar, 3);
            this.chkShowStatusBar.Location = new System.Drawing.Point(8, 211);
            this.chkShowStatusBar.Margin = new System.Windows.Forms.Padding(8, 8, 0, 16);
            this.chkShowStatusBar.Name = ResourceStringLookup.Dn2jV6t8SZ(15550);
            this.chkShowStatusBar.Properties.AutoWidth = true;
            this.chkShowStatusBar.Properties.Caption = ResourceStringLookup.Dn2jV6t8SZ(15586);
            this.chkShowStatusBar.Size = new System.Drawing.Size(100, 19);
            this.chkShowStatusBar.TabIndex = 8;
            // 
            // lblDisplayWindows
            // 
            this.lblDisplayWindows.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDisplayWindows.Location = new System.Drawing.Point(10, 249);
            this.lblDisplayWindows.Margin = new System.Windows.Forms.Padding(10, 0, 4, 8);
            this.lblDisplayWindows.Name = ResourceStringLookup.Dn2jV6t8SZ(15622);
            this.lblDisplayWindows.Size = new System.Drawing.Size(34, 13);
            this.lblDisplayWindows.TabIndex = 11;
            this.lblDisplayWindows.Text = ResourceStringLookup.Dn2jV6t8SZ(15658);
            // 
            // spnWindowsCount
            // 
            this.spnWindowsCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnWindowsCount.Location = new System.Drawing.Point(48, 246);
            this.spnWindowsCount.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.spnWindowsCount.Name = ResourceStringLookup.Dn2jV6t8SZ(15676);
            this.spnWindowsCount.Properties.Mask.EditMask = ResourceStringLookup.Dn2jV6t8SZ(15724);
            this.spnWindowsCount.Properties.Mask.ShowPlaceHolders = false;
            this.spnWindowsCount.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spnWindowsCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnWindowsCount.Size = new System.Drawing.Size(40, 20);
            this.spnWindowsCount.TabIndex = 12;
            // 
            // lblMenuItems
            // 
            this.lblMenuItems.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMenuItems.Location = new System.Drawing.Point(92, 249);
            this.lblMenuItems.Margin = new System.Windows.Forms.Padding(4, 0, 0, 8);
            this.lblMenuItems.Name = ResourceStringLookup.Dn2jV6t8SZ(15732);
            this.lblMenuItems.Size = new System.Drawing.Size(104, 13);
            this.lblMenuItems.TabIndex = 13;
            this.lblMenuItems.Text = ResourceStringLookup.Dn2jV6t8SZ(15758);
            // 
            // lblDisplayRecent
            // 
            this.lblDisplayRecent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblDisplayRecent.Location = new System.Drawing.Point(10, 277);
            this.lblDisplayRecent.Margin = new System.Windows.Forms.Padding(10, 0, 4, 0);
            this.lblDisplayRecent.Name = ResourceStringLookup.Dn2jV6t8SZ(15804);
            this.lblDisplayRecent.Size = new System.Drawing.Size(34, 13);
            this.lblDisplayRecent.TabIndex = 14;
            this.lblDisplayRecent.Text = ResourceStringLookup.Dn2jV6t8SZ(15658);
            // 
            // spnRecentCount
            // 
            this.spnRecentCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnRecentCount.Location = new System.Drawing.Point(48, 274);
            this.spnRecentCount.Margin = new System.Windows.Forms.Padding(0);
            this.spnRecentCount.Name = ResourceStringLookup.Dn2jV6t8SZ(15838);
            this.spnRecentCount.Properties.Mask.EditMask = ResourceStringLookup.Dn2jV6t8SZ(15724);
            this.spnRecentCount.Properties.Mask.ShowPlaceHolders = false;
            this.spnRecentCount.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spnRecentCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnRecentCount.Size = new System.Drawing.Size(40, 20);
            this.spnRecentCount.TabIndex = 15;
            // 
            // lblRecentlyUsed
            // 
            this.lblRecentlyUsed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRecentlyUsed.Location = new System.Drawing.Point(92, 277);
            this.lblRecentlyUsed.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.lblRecentlyUsed.Name = ResourceStringLookup.Dn2jV6t8SZ(15872);
            this.lblRecentlyUsed.Size = new System.Drawing.Size(120, 13);
            this.lblRecentlyUsed.TabIndex = 16;
            this.lblRecentlyUsed.Text = ResourceStringLookup.Dn2jV6t8SZ(15904);
            // 
            // chkSendStatistics
            // 
            this.chkSendStatistics.Location = new System.Drawing.Point(8, 145);
            this.chkSendStatistics.Margin = new System.Windows.Forms.Padding(8, 12, 0, 0);
            this.chkSendStatistics.Name = ResourceStringLookup.Dn2jV6t8SZ(15964);
            this.chkSendStatistics.Properties.AutoWidth = true;
            this.chkSendStatistics.Properties.Caption = ResourceStringLookup.Dn2jV6t8SZ(16002);
            this.chkSendStatistics.Size = new System.Drawing.Size(352, 19);
            this.chkSendStatistics.TabIndex = 5;
            // 
            // tlpStartup
            // 
            this.tlpStartup.AutoSize = true;
            this.tlpStartup.ColumnCount = 2;
            this.tlpMain.SetColumnSpan(this.tlpStartup, 3);
            this.tlpStartup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpStartup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpStartup.Controls.Add(this.lblStartup, 0, 0);
            this.tlpStartup.Controls.Add(this.cmbStartup, 1, 0);
            this.tlpStartup.Location = new System.Drawing.Point(10, 126);
            this.tlpStartup.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.tlpStartup.Name = ResourceStringLookup.Dn2jV6t8SZ(16142);
            this.tlpStartup.RowCount = 1;
            this.tlpStartup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpStartup.Size = new System.Drawing.Size(269, 20);
            this.tlpStartup.TabIndex = 17;
            // 
            // GeneralOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tlpMain);
            this.Name = ResourceStringLookup.Dn2jV6t8SZ(16182);
            this.Size = new System.Drawing.Size(558, 378);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSkin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbSkin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMainFormSkin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMainFormSkin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbStartup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCheckUpdates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCheckUpdates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSplash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowSplash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowStatusBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowStatusBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnWindowsCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnWindowsCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecentCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnRecentCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendStatistics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSendStatistics)).EndInit();
            this.tlpStartup.ResumeLayout(false);
            this.tlpStartup.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Replaces the captions set in InitializeComponent with localized resource text.
        /// </summary>
        private void LocalizeControls()
        {
            lblMenuItems.Text = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_lbMenuItems_Text;
            lblRecentlyUsed.Text = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_lbRecentlyUsed_Text;
            lblDisplayWindows.Text = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_lbDisplayWindows_Text;
            lblDisplayRecent.Text = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_lbDisplayRecent_Text;
            lblStartup.Text = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_lbStart_Text;
            lblSettings.Text = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_lbSettingsPan_Text;
            lblEnvironment.Text = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_lbEnvironmetSettingsLine_Text;
            lblSkin.Text = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_lbSkin_Text;
            chkMainFormSkin.Properties.Caption = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_chkMainFormSkin_Properties_Caption;
            chkCheckUpdates.Properties.Caption = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_chkCheckUpdatesOnStartup_Properties_Caption;
            chkShowSplash.Properties.Caption = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_chkShowSplash_Properties_Caption;
            chkShowStatusBar.Properties.Caption = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_chkShowStatusBar_Properties_Caption;
            chkSendStatistics.Properties.Caption = Devart.SytaTor.StudioRes.AppEnvGeneralOptions_chkSendStatistics_Properties_Caption;
        }

		/// <summary>
		/// Pairs a startup action with its caption. The combo box displays ToString, so the caption
		/// is what the user sees.
		/// </summary>
		private class StartPageOption
		{
            public StartPageOption(StartPageAction q, string s)
            {
                action = q;
                caption = s;
            }
			
			private StartPageAction action;
            public StartPageAction GetStartPage()
			{
				return action;
			}

			private string caption;
            public override string ToString()
			{
				return caption;
			}
		}

        /// <summary>
        /// Pairs a visual style with its caption. ToString returns Text, which the skin combo box
        /// displays, while LoadToControls and ApplyChanges compare and store the style from
        /// GetVisualStyle.
        /// </summary>
        private class VisualStyleOption
        {
            public VisualStyleOption(string s, VisualStyle v)
            {
                Text = s;
                SetVisualStyle(v);
            }

            public string Text
            {
                get
                {
                    return text;
                }

                private set
                {
                    text = value;
                }
            }

            private string text;

            public VisualStyle GetVisualStyle()
            {
                return visualStyle;
            }

            private void SetVisualStyle(VisualStyle v)
            {
                visualStyle = v;
            }

            private VisualStyle visualStyle;

            public override string ToString()
            {
                return Text;
            }
        }
	}
}
