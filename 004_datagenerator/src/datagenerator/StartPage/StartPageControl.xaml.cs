/*
 * Code-behind for the start page: it loads theme dictionaries, fades the RSS panel in when feed
 * text arrives, runs the upgrade command from a button and passes file drags to the main window.
 * SetViewModel must run first, since it sets the DataContexts, subscribes to both PropertyChanged
 * events and loads the theme.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Shell;
using Devart.Shell;
using Start;
using Visibility = System.Windows.Visibility;

namespace Devart.SytaTor.StartPage
{
	public partial class StartPageControl
	{
		private StartPageViewModel _viewModel;

		private readonly DoubleAnimation _fadeInAnimation;
		private readonly Uri _resourceDictUri;

		public StartPageControl()
		{
			InitializeComponent();
			// Requires the XAML to declare at least one merged dictionary implementing
			// IUriContext; its base URI later resolves the theme file paths.
			IUriContext uriResource = (IUriContext)Resources.MergedDictionaries[0];

			this._resourceDictUri = uriResource.BaseUri;

			// A one-second, single-pass fade from opacity 0 to 1; with the default FillBehavior
			// the panel keeps opacity 1 afterwards.
			this._fadeInAnimation = new DoubleAnimation
			{
				From = 0,
				To = 1,
				Duration = new Duration(TimeSpan.FromSeconds(1)),
				AutoReverse = false,
				RepeatBehavior = new RepeatBehavior(1)
			};
		}

		internal StartPageViewModel GetViewModel()
		{
			return this._viewModel;
		}

		internal void SetViewModel(StartPageViewModel value)
		{
			this._viewModel = value;
			DataContext = this._viewModel;
			rssPanel.DataContext = this._viewModel.GetRequestNavigate();
			this._viewModel.GetRequestNavigate().PropertyChanged += Rss_PropertyChanged;
			this._viewModel.PropertyChanged += ViewModel_PropertyChanged;
			this.InitBindings();
		}

		private void InitBindings()
		{
			this.UpdateTheme();
		}

		private void UpdateTheme()
		{
			// Clearing first makes a skin change replace the dictionaries rather than stack
			// another copy of each.
			this.Resources.MergedDictionaries.Clear();

			ResourceDictionary resDictCommon = new ResourceDictionary { Source = new Uri(this._resourceDictUri, @"Themes\Common.xaml") };
			this.Resources.MergedDictionaries.Add(resDictCommon);

			ResourceDictionary resDictControls = new ResourceDictionary { Source = new Uri(this._resourceDictUri, @"Themes\Controls.xaml") };
			this.Resources.MergedDictionaries.Add(resDictControls);

			// Added last, so its keys override same-named keys from Common.xaml and Controls.xaml
			// during lookup.
			this.Resources.MergedDictionaries.Add(GetViewModel().GetResources());
		}

		private void btnDevart_MouseDown(object sender, MouseButtonEventArgs e)
		{
			this._viewModel.GetUpgradeCommand().Execute(null);
		}

		private void btnDevart_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Space || e.Key == Key.Return)
				this._viewModel.GetUpgradeCommand().Execute(null);
		}

		private void Rss_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The fade runs only once: because opacity is held at 1 afterwards, later RssString
			// changes do not show the panel again, even after it is closed.
			if (e.PropertyName == "RssString" && this.rssPanel.Opacity == 0)
			{
				rssPanel.Visibility = Visibility.Visible;
				rssPanel.BeginAnimation(OpacityProperty, this._fadeInAnimation);
			}
		}

		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == StartPageViewModel.SkinPropertyName)
				this.UpdateTheme();
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);

			if (e.Handled)
				return;

			System.Windows.Forms.DragEventArgs args = this.GetDragDropEventArgs(e);
			// Only file drops are forwarded; any other data returns null and leaves the event
			// unhandled.
			if (args == null)
				return;

			((System.Windows.Forms.IDropTarget)ServiceManager.MainWindow).OnDragEnter(args);

			// The main window's chosen effect is copied back so WPF shows the matching drag
			// feedback.
			e.Effects = (DragDropEffects)args.Effect;
			e.Handled = true;
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);

			if (e.Handled)
				return;

			System.Windows.Forms.DragEventArgs args = this.GetDragDropEventArgs(e);
			if (args == null)
				return;

			((System.Windows.Forms.IDropTarget)ServiceManager.MainWindow).OnDragOver(args);

			e.Effects = (DragDropEffects)args.Effect;
			e.Handled = true;
		}

		protected override void OnDragLeave(DragEventArgs e)
		{
			base.OnDragLeave(e);

			if (e.Handled)
				return;

			System.Windows.Forms.DragEventArgs args = this.GetDragDropEventArgs(e);
			if (args == null)
				return;

			((System.Windows.Forms.IDropTarget)ServiceManager.MainWindow).OnDragLeave(args);

			e.Effects = (DragDropEffects)args.Effect;
			e.Handled = true;
		}

		protected override void OnDrop(DragEventArgs e)
		{
			base.OnDrop(e);

			if (e.Handled)
				return;

			System.Windows.Forms.DragEventArgs args = this.GetDragDropEventArgs(e);
			if (args == null)
				return;

			((System.Windows.Forms.IDropTarget)ServiceManager.MainWindow).OnDragDrop(args);

			e.Effects = (DragDropEffects)args.Effect;
			e.Handled = true;
		}

		private System.Windows.Forms.DragEventArgs GetDragDropEventArgs(DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(DataFormats.FileDrop))
				return null;

			System.Windows.Forms.DataObject dataObject = new System.Windows.Forms.DataObject();
			dataObject.SetData(DataFormats.FileDrop, e.Data.GetData(DataFormats.FileDrop));
			// Rebuilds the WPF event as Windows Forms arguments that hold only the file list, key
			// state 0 and the pointer position relative to this control truncated to whole units;
			// the effect enums are cast by numeric value.
			return new System.Windows.Forms.DragEventArgs(dataObject, 0, (int)e.GetPosition(this).X, (int)e.GetPosition(this).Y, (System.Windows.Forms.DragDropEffects)e.AllowedEffects, (System.Windows.Forms.DragDropEffects)e.Effects);
		}
	}
}
