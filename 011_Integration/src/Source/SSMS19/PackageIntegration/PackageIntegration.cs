/*
 * Registers the add-in's services and editor extensions with the host at startup. Register maps
 * service interfaces to implementations and adds the native text editor service only when that
 * feature is available. When outlining or debugging features are on, it may first load a package,
 * then registers taggers, glyph handlers, format definitions and a classification type with the
 * editor's component model. The IoC overload registers explorer, highlighter, options,
 * results-grid and breakpoint types, some on ServiceManager's container and some on the supplied
 * builder.
 */
using Devart.SytaTor.Integration.Editor;
using Devart.SytaTor.Integration.Interfaces;
using Devart.SytaTor.Integration.Interop.Management.UserSettings;
using Devart.SytaTor.Integration.QueryResultsGrid;
using Devart.SytaTor.Integration.Services;
using Devart.SytaTor.Integration.SSMS2012;
using Devart.SytaTor.Integration.SSMS2018.Services;
using Devart.SytaTor.Integration.SSMS2018.Text.Classification;
using Devart.SytaTor.Integration.SSMS2018.Text.Editor;
using Devart.SytaTor.Integration.SSMS2018.Text.Tagging;
using Devart.SytaTor.Integration.Text.Classification;
using Devart.SytaTor.Integration.Text.Editor;
using Devart.SytaTor.Integration.Text.Tagging;
using Devart.SytaTor.SqlComplete.Integration.Text.Tagging;
using Devart.Shell;
using EnvDTE80;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using System;

namespace Devart.SytaTor.Integration
{
	internal class PackageIntegration : PackageIntegrationBase, IIocModuleRegistration
	{
		public PackageIntegration(DTE2 dte, Guid packageID)
			: base(dte, packageID, null)
		{
		}

		public override void Register()
		{
			// The text editor service depends on the AddinNativeEditor feature, while the services
			// registered after it do not.
			if (ServiceManager.Features.IsAvailable("AddinNativeEditor"))
			{
				RegisterService<ITextEditorService, Dev10AddInTextEditorService>();
			}
			RegisterService<IWindowService, SupportDebugWindowService>();
			RegisterService<IErrorListService, AddInErrorListService>();
			RegisterService<ICommandBarService, PackageCommandBarService>();
			RegisterService<IEditorAdapterService, EditorAdapterService>();
			RegisterService<IObjectExplorerMenuHandler, ObjectExplorerMenuHandler>();
			RegisterService<IUrnStringBuilder, UrnStringBuilder>();
			RegisterService<INodeExtensionProvider, ObjectExplorerNodeExtensionProvider>();
			RegisterService<IToolWindowManager, PackageToolWindowManager>();
			RegisterService<IVsPropertyBrowserService, VsPropertyBrowserService>();
			RegisterService<IOpenDocumentProvider, AddInOpenDocument>();
			RegisterService<IVisualDataSource, VisualDataSource>();
			RegisterService<ISSMSSettingsProtector, SSMSSettingsProtector>();

			// Both features need the package check and the component model, so these steps run
			// once when either feature is available.
			if (ServiceManager.Features.IsAvailable("OutlineRegions") ||
				ServiceManager.Features.IsAvailable("Debugger"))
			{
				var vsShell = DteServices.GetService<IVsShell>(dte);
				var pkg = new Guid("{c4bd7b83-0bee-4d92-9a7f-ae82563c12b1}");
				int fInstalled;

				// LoadPackage is called only when IsPackageInstalled returns S_OK and sets the
				// flag to nonzero; otherwise loading is skipped and registration goes on.
				if (vsShell.IsPackageInstalled(ref pkg, out fInstalled) == VSConstants.S_OK && fInstalled != 0)
				{
					vsShell.LoadPackage(ref pkg, out IVsPackage package);
				}

				// The component model provides the editor services that the extensions below are
				// registered with.
				var componentModel = DteServices.GetService<SComponentModel, IComponentModel>(dte);

				if (ServiceManager.Features.IsAvailable("OutlineRegions"))
				{
					// The region tagger is registered at buffer level, so outline regions are
					// computed per text buffer.
					var regionTaggerProviderExporter = componentModel.GetService<IBufferTagAggregatorFactoryService>();
					regionTaggerProviderExporter.RegisterTaggerProvider<RegionTaggerProvider>();
				}

				if (ServiceManager.Features.IsAvailable("Debugger"))
				{
					// Glyph factory and glyph mouse processor providers go through a registrator
					// built on the text editor factory service, so that debugger glyphs can be
					// drawn and can react to the mouse.
					var registrator = new GlyphMarginExtensionsRegistrator(componentModel.GetService<ITextEditorFactoryService>());
					registrator.RegisterGlyphFactoryProvider<DebuggerGlyphFactoryProvider>();
					registrator.RegisterGlyphMouseProcessorProvider<DebuggerGlyphMouseProcessorProvider>();

					// These edit format definitions are for the stack frame and breakpoint
					// markers.
					var editorFormatMapService = componentModel.GetService<IEditorFormatMapService>();
					editorFormatMapService.RegisterEditFormatDefinition<CurrentStackFrameMarkerFormatDefinition>();
					editorFormatMapService.RegisterEditFormatDefinition<TopStackFrameMarkerFormatDefinition>();
					editorFormatMapService.RegisterEditFormatDefinition<BreakpointMarkerFormatDefinition>();
					editorFormatMapService.RegisterEditFormatDefinition<DisabledBreakpointMarkerFormatDefinition>();
					editorFormatMapService.RegisterEditFormatDefinition<BreakpointClassificationFormatDefinition>();
					// The breakpoint definition is also registered as a classification format, and
					// the breakpoint-foreground classification type is added by name.
					componentModel.GetService<IClassificationFormatMapService>().RegisterClassificationFormat<BreakpointClassificationFormatDefinition>();
					componentModel.GetService<IClassificationTypeRegistryService>().RegisterClassificationType("breakpoint-foreground");

					// The glyph tagger works per buffer, while the highlight and classification
					// taggers below are registered per view.
					var bufferTagAggregatorFactoryService = componentModel.GetService<IBufferTagAggregatorFactoryService>();
					bufferTagAggregatorFactoryService.RegisterTaggerProvider<DebuggerGlyphTaggerProvider>();

					var viewTagAggregatorFactoryService = componentModel.GetService<IViewTagAggregatorFactoryService>();
					viewTagAggregatorFactoryService.RegisterViewTaggerProvider<DebuggerHighlightMarkerTaggerProvider>();
					viewTagAggregatorFactoryService.RegisterViewTaggerProvider<DebuggerClassificationTaggerProvider>();
				}
			}
		}

		public void Register(IIocContainerBuilder builder)
		{
			((IIocContainerBuilder)ServiceManager.Container).RegisterSingletone<SmsExplorerService, IExplorerService>();
			((IIocContainerBuilder)ServiceManager.Container).RegisterSingletone<ObjectExplorerDragDropHandler, IObjectExplorerDragDropHandler>();
			((IIocContainerBuilder)ServiceManager.Container).RegisterSingletone<ObjectExplorerNodeExtensionManager, IObjectExplorerNodeExtensionManager>();
			((IIocContainerBuilder)ServiceManager.Container).Register<NativeWpfTextHighlighter, INativeTextHighlighter>();
			((IIocContainerBuilder)ServiceManager.Container).Register<EditorOptionsService, IEditorOptionsService>();
			// The results-grid plugin manager and grid container are registered on the supplied
			// builder.
			builder.RegisterSingletone<QueryResultGridPluginManager, IQueryResultGridPluginManager>();
			builder.Register<QueryResultGridContainer, IQueryResultGridContainer>();

			// EditorBreakpoints is added only under the Debugger feature, the same condition that
			// gates the debugger editor extensions in Register().
			if (ServiceManager.Features.IsAvailable("Debugger"))
			{
				builder.Register<EditorBreakpoints, IEditorBreakpoints>();
			}
		}
	}
}
