using System;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.UI;
using Devart.SytaTor.Compare.UI.DataComparison.Controllers;
using Devart.SytaTor.Compare.ConsoleMode;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;
using Devart.Shell;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	/// <summary>
	/// <para>Builds the comparison command line settings editor.</para>
	/// </summary>
	public class ComparisonCmdEditorBuilder : CmdEditorBuilder
	{
		/// <summary>
		/// <para>Initializes a new instance of the <see cref="T:Devart.SytaTor.Compare.CommandLineSettingsEditor.ComparisonCmdEditorBuilder" /> class.</para>
		/// </summary>
		public ComparisonCmdEditorBuilder(IIocContainer container, Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		/// <summary>
		/// <para>The name of the main command line switch.</para>
		/// </summary>
		public override string MainAttributeName
		{
			get
			{
				if (((Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters)(object)base.Model.Parameters).ComparisonType != ComparisonType.Schema)
				{
					return "datacompare";
				}
				return "schemacompare";
			}
		}

		/// <summary>
		/// <para>Builds the attribute viewmodels collection.</para>
		/// </summary>
		protected override IList<CmdAttributeViewModel> BuildAttributesViewModel()
		{
			IList<CmdAttributeViewModel> list = new List<CmdAttributeViewModel>();
			list.Add(GetAttributeViewModel("compfile", null, false, true));
			list.Add(GetAttributeViewModel("source", null, false, true));
			list.Add(GetAttributeViewModel("target", null, false, true));
			BuildAdditionalConnectionAttributesViewModel(list);
			list.Add(GetAttributeViewModel("compoptions", null, false, true));
			list.Add(BuildReportAttributes());
			list.Add(GetAttributeViewModel("filter", null, false, true));
			list.Add(GetAttributeViewModel("log", null, false, true));
			CmdAttributeViewModel attributeViewModel = GetAttributeViewModel("sync", null, true, true);
			attributeViewModel.Add(GetAttributeViewModel("syncoptions", attributeViewModel, false, true));
			attributeViewModel.Add(GetAttributeViewModel("syncfile", attributeViewModel, false, true));
			CmdAttributeViewModel attributeViewModel2 = GetAttributeViewModel("execute", attributeViewModel, true, true);
			attributeViewModel.Add(attributeViewModel2);
			attributeViewModel2.Add(GetAttributeViewModel("errorcode", attributeViewModel2, false, true));
			list.Add(attributeViewModel);
			list.Add(GetAttributeViewModel("argfile", null, false, true));
			return list;
		}

		/// <summary>
		/// <para>Builds the attribute viewmodels for the additional connections and adds them to the specified collection.</para>
		/// </summary>
		/// <param name="result">
		/// <para>The sequence to which the attribute viewmodels will be added.</para>
		/// </param>
		protected virtual void BuildAdditionalConnectionAttributesViewModel(IList<CmdAttributeViewModel> result)
		{
		}

		/// <summary>
		/// <para>Builds the report attribute viewmodel with its subattributes.</para>
		/// </summary>
		protected virtual CmdAttributeViewModel BuildReportAttributes()
		{
			CmdAttributeViewModel attributeViewModel = GetAttributeViewModel("report", null, true, true);
			attributeViewModel.Add(GetAttributeViewModel("reportformat", attributeViewModel, false, false));
			attributeViewModel.Add(GetAttributeViewModel("includeobjects", attributeViewModel, false, false));
			return attributeViewModel;
		}

		/// <summary>
		/// <para>Returns the attribute dependency checker function for the specified attribute viewmodel.</para>
		/// </summary>
		/// <param name="attributeKey">
		/// <para>The identifier of the attribute viewmodel whose function will be returned.</para>
		/// </param>
		protected override AttributeDependebcyCheker GetAttributeDependencyCheker(string attributeKey)
		{
			if (!(attributeKey == "compoptions"))
			{
				if (!(attributeKey == "syncoptions"))
				{
					if (attributeKey == "errorcode")
					{
						return new AttributeDependebcyCheker(IsErrorCodeEnabled);
					}
					if (attributeKey == "execute")
					{
						return new AttributeDependebcyCheker(IsExecuteEnabled);
					}
				}
				else
				{
					return new AttributeDependebcyCheker((BaseCommandLineParameters parameters) => parameters is Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters compareCommandLineParameters && compareCommandLineParameters.SourceProvider?.ConnectionSupport?.ServerInformation != null && compareCommandLineParameters.TargetProvider?.ConnectionSupport?.ServerInformation != null);
				}
			}
			else
			{
				return new AttributeDependebcyCheker((BaseCommandLineParameters parameters) => parameters is Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters compareCommandLineParameters && compareCommandLineParameters.SourceProvider?.ConnectionSupport?.ServerInformation != null && compareCommandLineParameters.TargetProvider?.ConnectionSupport?.ServerInformation != null);
			}
			return null;
		}

		/// <summary>
		/// <para>Checks whether the attribute viewmodel value is entered through a dialog.</para>
		/// </summary>
		/// <param name="attributeKey">
		/// <para>The identifier of the attribute viewmodel whose input state will be checked.</para>
		/// </param>
		protected override bool GetAttributeInputState(string attributeKey)
		{
			if (attributeKey == "compfile" || attributeKey == "report" || attributeKey == "syncfile" || attributeKey == "log" || attributeKey == "filter" || attributeKey == "argfile")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// <para>Gets the display name for the specified attribute viewmodel.</para>
		/// </summary>
		/// <param name="attributeKey">
		/// <para>The identifier of the attribute whose display name will be returned.</para>
		/// </param>
		protected override string GetAttributeName(string attributeKey)
		{
			switch (attributeKey)
			{
			case "compfile":
				return CompareRes.ComparisonCommandLineSettingsEditor_ComparisonProject;
			case "compoptions":
				return CompareRes.ComparisonCommandLineSettingsEditor_ComparisonOptions;
			case "report":
				return CompareRes.ComparisonCommandLineSettingsEditor_Report;
			case "reportformat":
				return CompareRes.ComparisonCommandLineSettingsEditor_ReportFormat;
			case "includeobjects":
				return CompareRes.ComparisonCommandLineSettingsEditor_ReportIncludeObjects;
			case "source":
				return CompareRes.ComparisonCommandLineSettingsEditor_Source;
			case "target":
				return CompareRes.ComparisonCommandLineSettingsEditor_Target;
			case "sync":
				return CompareRes.ComparisonCommandLineSettingsEditor_Synchronization;
			case "syncfile":
				return CompareRes.ComparisonCommandLineSettingsEditor_SynchronizationFile;
			case "syncoptions":
				return CompareRes.ComparisonCommandLineSettingsEditor_SynchronizationOptions;
			case "log":
				return CompareRes.ComparisonCommandLineSettingsEditor_LogFile;
			case "filter":
				return CompareRes.ComparisonCommandLineSettingsEditor_ObjectsFilter;
			case "argfile":
				return CompareRes.ComparisonCommandLineSettingsEditor_ArgumentsFile;
			case "errorcode":
				return CompareRes.ComparisonCommandLineSettingsEditor_ErrorCode;
			case "execute":
				return CompareRes.ComparisonCommandLineSettingsEditor_Execute;
			default:
				return base.GetAttributeName(attributeKey);
			}
		}

		/// <summary>
		/// <para>Gets the value viewmodel of the command line switch having the specified name.</para>
		/// </summary>
		/// <param name="attributeKey">
		/// <para>The identifier of the command line switch whose value viewmodel will be returned.</para>
		/// </param>
		protected override CmdAttributeValueViewModel GetAttributeValueViewModel(string attributeKey)
		{
			switch (attributeKey)
			{
			case "compfile":
				return new CmdAttributeDialogValueViewModel(base.Model, new CompareProjectFileAttributeDialogValueConverter());
			case "compoptions":
				return new CmdAttributeDialogValueViewModel(base.Model, new OptionsAttributeDialogValueConverter(true));
			case "report":
				return new CmdAttributeDialogValueViewModel(base.Model, new ReportFileAttributeDialogValueConverter());
			case "reportformat":
				return new CmdAttributeEnumerableValueViewModel(base.Model, new ReportTypeAttributeEnumerableValueConverter());
			case "includeobjects":
				return new CmdAttributeEnumerableValueViewModel(base.Model, new ReportIncludeObjectsAttributeEnumerableValueConverter());
			case "source":
				return new CmdAttributeDialogValueViewModel(base.Model, new DestinationAttributeDialogValueConverter(true));
			case "target":
				return new CmdAttributeDialogValueViewModel(base.Model, new DestinationAttributeDialogValueConverter(false));
			case "syncfile":
				return new CmdAttributeDialogValueViewModel(base.Model, new SynchronizationFileAttributeDialogValueConverter());
			case "syncoptions":
				return new CmdAttributeDialogValueViewModel(base.Model, new OptionsAttributeDialogValueConverter(false));
			case "log":
				return new CmdAttributeDialogValueViewModel(base.Model, new LogFileAttributeDialogValueConverter());
			case "filter":
				return new CmdAttributeDialogValueViewModel(base.Model, new ObjectFilterAttributeDialogValueConverter());
			case "argfile":
				return new CmdAttributeDialogValueViewModel(base.Model, new ArgFileAttributeDialogValueConverter());
			default:
				return null;
			}
		}

		/// <summary>
		/// <para>Initializes the editor model that will store the generated command line.</para>
		/// </summary>
		/// <param name="parameters">
		/// <para>The object containing all the parameters that have been set to its properties using the command line.</para>
		/// </param>
		protected override void InitializeModel(BaseCommandLineParameters parameters)
		{
			base.Model = new ComparisonCmdEditorModel(base.Container, (Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters)(object)parameters);
		}

		/// <summary>
		/// <para>Gets the attribute enabled status.</para>
		/// </summary>
		/// <param name="attributeKey">
		/// <para>The attribute identifier in the command line editor.</para>
		/// </param>
		/// <returns>
		/// <para>Returns <see langword="true" /> if the switch is enabled; otherwise, <see langword="false" />.</para>
		/// </returns>
		protected override bool GetAttributeEnabledStatus(string attributeKey)
		{
			Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters compareCommandLineParameters = (Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters)(object)base.Model.Parameters;
			switch (attributeKey)
			{
			case "compfile":
				return !string.IsNullOrEmpty(compareCommandLineParameters.CompFile);
			case "report":
				return !string.IsNullOrEmpty(compareCommandLineParameters.ReportFile);
			case "sync":
				return true;
			case "syncfile":
				return !string.IsNullOrEmpty(compareCommandLineParameters.SyncFile);
			case "log":
				return !string.IsNullOrEmpty(compareCommandLineParameters.LogFile);
			case "filter":
				return !string.IsNullOrEmpty(compareCommandLineParameters.ObjectFilterFile);
			case "argfile":
				return !string.IsNullOrEmpty(compareCommandLineParameters.ArgFile);
			case "source":
				if (!string.IsNullOrEmpty(compareCommandLineParameters.CompFile))
				{
					return false;
				}
				return (object)compareCommandLineParameters.SourceProvider != null;
			case "target":
				if (!string.IsNullOrEmpty(compareCommandLineParameters.CompFile))
				{
					return false;
				}
				return (object)compareCommandLineParameters.TargetProvider != null;
			case "reportformat":
			case "includeobjects":
				return true;
			case "compoptions":
			case "syncoptions":
				Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters baseParams = new Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters
				{
					ComparisonType = compareCommandLineParameters.ComparisonType,
					DefaultComparisonOptions = compareCommandLineParameters.DefaultComparisonOptions,
					DefaultSynchronizationOptions = compareCommandLineParameters.DefaultSynchronizationOptions,
					ComparisonOptions = compareCommandLineParameters.ComparisonOptions,
					SynchronizationOptions = compareCommandLineParameters.SynchronizationOptions,
					SourceProvider = compareCommandLineParameters.SourceProvider,
					TargetProvider = compareCommandLineParameters.TargetProvider,
					NeedAssemblyName = false
				};
				return !string.IsNullOrEmpty(Devart.Shell.IocContainerExtentions.Resolve<CompareCommandLineGenerator>(base.Model.Container, base.Model.Container, baseParams).GetCommandLineText(new List<string> { attributeKey }).Replace(Environment.NewLine, " ").Trim());
			default:
				return base.GetAttributeEnabledStatus(attributeKey);
			}
		}

		private bool IsErrorCodeEnabled(BaseCommandLineParameters parameters)
		{
			return !string.IsNullOrEmpty((parameters as Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters).SyncFile) && base.Model.AttributesToEnabledStatus.ContainsKey("syncfile") && base.Model.AttributesToEnabledStatus["syncfile"] && base.Model.AttributesToEnabledStatus.ContainsKey("execute") && base.Model.AttributesToEnabledStatus["execute"];
		}

		private bool IsExecuteEnabled(BaseCommandLineParameters parameters)
		{
			return !string.IsNullOrEmpty((parameters as Devart.SytaTor.Compare.ConsoleMode.CompareCommandLineParameters).SyncFile) && base.Model.AttributesToEnabledStatus["syncfile"];
		}
	}
}
