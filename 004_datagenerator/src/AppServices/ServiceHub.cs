/*
 * Exposes the shell's services through one static class. Each member forwards straight to the
 * matching ServiceManager member or to its generic GetService lookup. Nothing is cached, so every
 * call reads the current value.
 */
namespace AppServices
{
	using Devart.Shell;

	internal static class ServiceHub
	{
		public static IVisualStyleService VisualStyle
		{
			get
			{
				return ServiceManager.VisualStyle;
			}
		}

		public static IImageRepository ImageRepository()
		{
			return ServiceManager.Images;
		}

		public static ICommandService CommandService()
		{
			return ServiceManager.Commands;
		}

		public static IShell Shell
		{
			get
			{
				return ServiceManager.Shell;
			}
		}

		public static IWindowService WindowService()
		{
			return ServiceManager.Windows;
		}

		/// <summary>
		/// Resolved by type on each read. TrialNotifier calls it with ?., so a null result just
		/// skips the notice.
		/// </summary>
		public static INotificationService Notifications
		{
			get
			{
				return ServiceManager.GetService<INotificationService>();
			}
		}

		public static System.Windows.Forms.IWin32Window MainWindow()
		{
			return ServiceManager.MainWindow;
		}

		public static IDispatcher Dispatcher()
		{
			return ServiceManager.SyncInvoke;
		}

		public static ICommandBarService CommandBarService()
		{
			return ServiceManager.CommandBars;
		}

		public static IEventsService EventsService()
		{
			return ServiceManager.GetService<IEventsService>();
		}

		public static IMessageService MessageService()
		{
			return ServiceManager.Messages;
		}
	}
}
