using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Forms;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;
using Devart.Shell.Properties;
using Microsoft.Win32;


namespace Devart.Shell
{
	/// <summary>
	/// Manager for all services. This class works in context of the main thread, main threads is thread that calls one of following methods:<br />
	/// <see cref="registerservicet(system.guid)">RegisterService</see>,
	/// <see cref="registerservicet(system.guid, object, bool)">RegisterService</see>,
	/// <see cref="getservicet()">GetService</see>,
	/// <see cref="unloadservice(system.guid)">UnloadService</see>,
	/// <see cref="unloadallservices(bool)">UnloadAllServices</see>.
	/// </summary>
	public static class ServiceManager
	{
		#region Fields

		private static ServiceCreatedEventHandler serviceCreatedEventHandler;
		private static IWin32Window mainWindow;
		private static int loadingCookie;
		private static readonly IocServices iocServices;
		public static object ServicesAndModulesSyncRoot;
		private static volatile bool isUnloading;
		private static ExceptionHandler handleExceptionDelegate;
		private static ExceptionHandler traceExceptionDelegate;
		private static bool wasMainWindowEverCreated;
		private static IDispatcher syncInvoke;

		#endregion

		public static System.Globalization.CultureInfo CultureInfo
		{
			get { return System.Globalization.CultureInfo.CurrentUICulture; }
		}

		#region Events

		/// <summary>
		/// Event occurs after a service has been created and loaded.
		/// </summary>
		public static event ServiceCreatedEventHandler ServiceCreated
		{
			add
			{
				var handlerOld = serviceCreatedEventHandler;
				ServiceCreatedEventHandler handlerCurrent;
				do
				{
					handlerCurrent = handlerOld;
					var handlerNew = (ServiceCreatedEventHandler)Delegate.Combine(handlerCurrent, value);
					handlerOld = System.Threading.Interlocked.CompareExchange(ref serviceCreatedEventHandler, handlerNew, handlerCurrent);
				} while (handlerOld != handlerCurrent);
			}
			remove
			{
				var handlerOld = serviceCreatedEventHandler;
				ServiceCreatedEventHandler handlerCurrent;
				do
				{
					handlerCurrent = handlerOld;
					var handlerNew = (ServiceCreatedEventHandler)Delegate.Remove(handlerCurrent, value);
					handlerOld = System.Threading.Interlocked.CompareExchange(ref serviceCreatedEventHandler, handlerNew, handlerCurrent);
				} while (handlerOld != handlerCurrent);
			}
		}
		#endregion
		#region Properties

		/// <summary>Constructs the ServiceManager.</summary>
		static ServiceManager()
		{
			ServicesAndModulesSyncRoot = new object();
			iocServices = new IocServices();
			RegisterService<IServiceContainer>(iocServices);
		}

		/// <summary>
		/// Exception handler delegate.
		/// </summary>
		public static ExceptionHandler HandleExceptionDelegate
		{
			get
			{
				return handleExceptionDelegate;
			}
			set
			{
				handleExceptionDelegate = value;
			}
		}

		/// <summary>
		/// Exception handler delegate.
		/// </summary>
		public static ExceptionHandler TraceExceptionDelegate
		{
			get
			{
				return traceExceptionDelegate;
			}
			set
			{
				traceExceptionDelegate = value;
			}
		}

		/// <summary>
		/// Main window.
		/// </summary>
		public static IWin32Window MainWindow
		{
			get
			{
				if (mainWindow == null || (mainWindow.Handle != IntPtr.Zero && !Devart.Common.UnsafeNativeMethods.IsWindow(mainWindow.Handle)))
				{
					mainWindow = new Win32Window(IntPtr.Zero);
				}
				return mainWindow;
			}
			set
			{
				mainWindow = value;
				if (mainWindow != null)
					WasMainWindowEverCreated = true;
			}
		}
		/// <summary>
		/// Returns true, if at least one main window was created.
		/// </summary>
		public static bool WasMainWindowEverCreated
		{
			get
			{
				return wasMainWindowEverCreated;
			}
			private set
			{
				wasMainWindowEverCreated = value;
			}
		}


		/// <summary>
		/// This object is used to upfrade execution from worker thred to a main window thread.
		/// </summary>
		public static IDispatcher SyncInvoke
		{
			get { return syncInvoke; }
			set { syncInvoke = value; }
		}
		#endregion
		#region Methods

		/// <summary>
		/// Return true if <see cref="UnloadAllServices(bool)">UnloadAllServices</see> is processed. That is, the service manager is off.
		/// </summary>
		public static bool IsUnloading
		{
			get
			{
				return isUnloading;
			}
		}

		#region Registration

		/// <summary>Registers a service.</summary>
		/// <typeparam name="TInterface">The type of the service.</typeparam>
		/// <typeparam name="TService">The type of the service.</typeparam>
		/// <exception cref="InvalidOperationException">A service is already registered.</exception>
		/// <remarks>This method can be called without the specific module <see langword="IPackage"/>.</remarks>
		public static void RegisterService<TInterface, TService>()
		{
			InternalRegisterService(new ServicePair(typeof(TInterface), typeof(TService), Guid.Empty));
		}

		/// <summary>Registers a service.</summary>
		/// <typeparam name="TInterface">The type of the service.</typeparam>
		/// <param name="instance">The service instance.</param>
		/// <exception cref="InvalidOperationException">A service is already registered.</exception>
		/// <remarks>This method can be called without the specific module <see langword="IPackage"/>.</remarks>
		public static void RegisterService<TInterface>(object instance)
		{
			InternalRegisterService(new ServicePair(typeof(TInterface), instance));
		}

		#endregion
		#region GetService

		///<summary>
		///Creates and initializes services services if it is not yet created. After services were loaded ServiceCreated event was raised. 
		///</summary>
		///<typeparam name="T">Service type (must be registered).</typeparam>
		///<returns>Returns service, or null if the service is not registered.</returns>
		///<exception cref="ArgumentException">The service ID is empty.</exception>
		///<exception cref="OperationCanceledException">Service creation error. For example, one service, through its constructor, attempts to access another service
		/// which was not created yet (cyclic dependency of services).</exception>
		/// <remarks>If you need to use a service only for a short time then use a construct like:<br />
		/// <code>
		/// using (var fileChange = ServiceManager.GetService%lt;IFileChangeService%gt;()) {
		///    fileChange.Empty();
		/// }
		/// </code>
		/// or<br />
		/// <code>
		/// var fileChange = ServiceManager.GetService%lt;IFileChangeService%gt;();
		/// fileChange.Empty();
		/// fileChange.Release();
		/// </code>
		/// This is required so that the service has a 0 reference counter for up the release of resources, as well as for normal request unloading services when shutting down the application.
		/// </remarks>
		public static T GetService<T>()
			where T : class
		{
			return (T)GetService(typeof(T).GUID);
		}

		/// <summary>
		/// Creates and initializes services services if it is not yet created. After services were loaded ServiceCreated event was raised. 
		/// </summary>
		/// <param name="serviceId">Service identifier.</param>
		/// <returns>Returns service instance, or null if the service is not registered.</returns>
		/// <exception cref="ArgumentException">The service ID is empty.</exception>
		/// <exception cref="OperationCanceledException">Service creation error. For example, impossibility to create service because of situation when one service, through it's constructor, attempts to access another service,
		///  which was not created yet (cyclic dependency of services).</exception>
		/// <remarks>Don't call this method if you want only test whether service is registered or service is loaded.</remarks>
		/// <remarks>If you need to use a service only for a short time then read about <see cref="getservicet()">GetService</see>.
		/// </remarks>
		/// <remarks>GetService is thread safe.</remarks>
		public static object GetService(Guid serviceId)
		{
			if (serviceId == Guid.Empty)
			{
				throw new ArgumentException("The service ID cannot be empty.");
			}
			object result = null;
			try
			{
				lock (ServicesAndModulesSyncRoot)
				{
					ServicePair service;
					result = iocServices.TryGetValue(serviceId, out service) &&
					         service.Loaded ? service.Instance : null;
					if (result != null || service == null)
					{
						return result;
					}
					if (isUnloading == false)
					{
						if (service.ModuleId != Guid.Empty)
						{
							Modules.LoadModule(service.ModuleId);
						}
						result = iocServices.CreateInstance(service);
						service.CreationOrder = loadingCookie++;
					}
				}
				if (result != null)
				{	
					(result as IService)?.Load();
					OnServiceCreated(serviceId, result);
				}
			}
			catch (Exception ex)
			{
				HandleException(iocServices, ex);
				throw new OperationCanceledException(ex.Message, ex.InnerException);
			}
			if (result == null && isUnloading)
			{
				throw new InvalidOperationException(string.Format("The service {0:B} cannot be loaded during unloading the service manager.", serviceId));
			}
			return result;
		}

		/// <summary>
		/// Trying to receive services instance previously registered with <see cref="IIocContainer"/>. If the service is not registered, the method will return null. If the service is registered but not loaded, its instance is loaded. Unlike <see cref="getservice(system.guid)">GetService</see>, <see cref="trygetservice(system.guid)">TryGetService</see> does not create the service.
		/// </summary>
		/// <param name="serviceId">Service identifier.</param>
		/// <returns>Service instance. If the service is not registered or has no instance then it returns NULL.</returns>
		/// <remarks>Do not call this method if you want only test whether service is registered or service is loaded.</remarks>
		public static object TryGetService(Guid serviceId)
		{
			ServicePair service;
			lock (ServicesAndModulesSyncRoot)
			{
				if (iocServices.TryGetValue(serviceId, out service) == false)
				{
					return null;
				}
			}
			if (service.Loaded == false)
			{
				(service.Instance as IService)?.Load();
			}
			return service.Instance;
		}


	    /// <summary>
	    /// Subscribes on ServiceCreated and call serviceCreatedAction when service is preent or will be loaded. 
	    /// </summary>
	    /// <typeparam name="T">Service type.</typeparam>
	    /// <param name="serviceCreatedAction">Code that will be executed when service is present.</param>
	    /// <param name="cleanUpAction">Code that will be executed when ServiceCreated occurs after
	    /// <see cref="IDisposable.Dispose"/>. Parameter is <paramref name="serviceCreatedAction"/> if service
	    /// is loaded, and wasn't unloaded yet. Because of unloading knowledge about existing service needed, then
	    /// if <see cref="ServiceManager.UnloadAllServices"/> was called but <see cref="ServiceManager.IsUnloading"/>
	    /// return false - you should check <see cref="TryGetService{T}"/> call result in <paramref name="cleanUpAction"/>. </param>
	    /// <returns>Object which can be disposed to cancel loading service. </returns>
	    public static IDisposable DoWhenServiceCreated<T>(Action<T> serviceCreatedAction,
            Action<T> cleanUpAction = null)
            where T:class
	    {
	        if (IsServiceRegistered<T>() && !IsUnloading)
	        {
	            var handler = new AutoServiceCreated<T>(serviceCreatedAction, cleanUpAction);
	            handler.CheckService();
                return handler;
	        }

	        return null;
	    }

        /// <summary>
		/// Trying to receive services instance previously registered with <see cref="IIocContainer"/>. If the service is not registered, the method will return null. If the service is registered but not loaded, its instance is loaded. Unlike <see cref="getservice(system.guid)">GetService</see>, <see cref="trygetservice(system.guid)">TryGetService</see> does not create the service.
		/// </summary>
		/// <typeparam name="T">Service type (must be registered).</typeparam>
		/// <returns>If the service is not registered or has no instance then it returns NULL.</returns>
		/// <remarks>Do not call this method if you want only test whether service is registered or service is loaded.</remarks>
		public static T TryGetService<T>() 
			where T : class
		{
			return (T)TryGetService(typeof(T).GUID);
		}

		/// <summary>
		/// Checks whether the service is loaded.
		/// </summary>
		/// <typeparam name="T">Service type.</typeparam>
		/// <returns>Returns true, if service already loaded.</returns>
		public static bool IsServiceLoaded<T>() 
			where T : class
		{
			lock (ServicesAndModulesSyncRoot)
			{
				ServicePair servicePair;
				if (iocServices.TryGetValue(typeof(T).GUID, out servicePair))
				{
					return servicePair.Loaded;
				}
				return false;
			}
		}
		#endregion
		#region Register/Unregister methods

		/// <summary>
		/// Checks whether the service is registered.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public static bool IsServiceRegistered<T>() 
			where T : class
		{
			return IsServiceRegistered(typeof(T).GUID);
		}

		/// <summary>
		/// Checks whether the service is registered.
		/// </summary>
		/// <param name="guid">GUID service.</param>
		/// <returns></returns>
		public static bool IsServiceRegistered(Guid guid)
		{
			return iocServices.ContainsKey(guid);
		}

		/// <summary>
		/// Service unloading (if it is loaded).
		/// </summary>
		/// <param name="serviceId">Service ID.</param>
		/// <exception cref="InvalidOperationException">Service ID not registered previously using the <see cref="registerservicet(system.guid)">RegisterService</see> method.</exception>
		public static void UnloadService(Guid serviceId)
		{
			lock (ServicesAndModulesSyncRoot)
			{
				ServicePair servicePair;
				if (iocServices.TryGetValue(serviceId, out servicePair))
				{
					InternalUnloadService(servicePair);
					return;
				}
				throw new InvalidOperationException(
					string.Format("The service {0} was not registered.", serviceId.ToString("B")));
			}
		}

		/// <summary>
		/// Unloads all services and, if <paramref name="unregister"/> is true, unregisters them. After the invocation of this method, calls of methods <see cref="getservicet()">GetService</see> return null or a corresponding exception.
		/// You can not call this method from the thread other than the main.
		/// </summary>
		public static void UnloadAllServices(bool unregister = false)
		{
			if (isUnloading)
				return;
			isUnloading = true;
			try
			{
				IList<ServicePair> loadSerives;
				ServicePair asyncOperationService; 
				lock (ServicesAndModulesSyncRoot)
				{
					iocServices.TryGetValue(typeof(IAsyncOperationService).GUID, out asyncOperationService);
					loadSerives = iocServices.GetBootSequenceOfServices();
				}
				if (asyncOperationService != null)
				{
					InternalUnloadService(asyncOperationService);
				}
				// Not thread-safety because not immediately before calls their references are released in services. In special cases, difficult to detect or allocate.
				for (int i = loadSerives.Count - 1; i >= 0; i--)
				{
					UnloadService(loadSerives[i].Identifier);
					if (unregister)
					{
						iocServices.Remove(loadSerives[i].Identifier);
					}
				}
				if (unregister == false)
				{
					lock (ServicesAndModulesSyncRoot)
					{
						foreach (var service in iocServices )
						{
							service.Load(true);
						}
					}
				}
			}
			finally
			{
				if (unregister)
				{
					iocServices.Clear();
				}
				loadingCookie = 0;
				isUnloading = false;
			}
		}
		#endregion
		#region Event methods

		///<summary>
		///Handling method for exceptions. This method calls the <see cref="handleexceptiondelegate">HandleExceptionDelegate</see> method. Make sure that exceptions can be handled in this way.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="exception">Exception.</param>
		public static void HandleException(object sender, Exception exception)
		{
			if (HandleExceptionDelegate != null && SyncInvoke != null)
			{
				while (exception is System.Reflection.TargetInvocationException && exception.InnerException != null)
				{
					exception = exception.InnerException;
				}
				exception = new DirectHandledException(exception, Environment.StackTrace);
				SyncInvoke.InvokeIfRequired(() => HandleExceptionDelegate(sender, exception), true);
				return;
			}
			Exception fakeException = new Exception(
				$"IsUnloading = {IsUnloading}, HandleExceptionDelegate is null = {HandleExceptionDelegate == null}, SyncInvoke is null = {SyncInvoke == null}, TraceExceptionDelegate is null = {TraceExceptionDelegate == null}",
				exception);
			var analyticsService = TryGetService<IAnalyticsService>();
			if (analyticsService != null) {
				analyticsService.Track(fakeException, new { ct = false, id = Guid.Empty });
			} else {
				Tracer.WriteException(fakeException);
				throw fakeException;
			}
		}

		/// <summary>
		/// Trace exception handler method. This method calls the <see cref="Devart.Shell.ServiceManager.TraceExceptionDelegate"/> method.
		/// Make sure that traces exceptions can be handled in this way.
		/// </summary>
		/// <param name="sender">Exception sender.</param>
		/// <param name="exception">Exception.</param>
		public static void TraceException(object sender, Exception exception)
		{
			if (TraceExceptionDelegate != null)
			{
				TraceExceptionDelegate(sender, exception);
			}
		}

		#endregion
		#region Privates

		/// <summary>
		/// Registers a service.
		/// </summary>
		/// <typeparam name="TInterface">Type of service.</typeparam>
		/// <typeparam name="TService">Type of service.</typeparam>
		/// <param name="moduleId">The id of the module - owner of a given service.</param>
		/// <exception cref="InvalidOperationException">A service is already registered.</exception>
		/// <remarks>This method cannot be called without a specific module <see langword="IPackage"/>.</remarks>
		public static void RegisterService<TInterface, TService>(Guid moduleId)
		{
			InternalRegisterService(new ServicePair(typeof(TInterface), typeof(TService), moduleId));
		}

		private static void OnServiceCreated(Guid serviceId, object serviceInstance)
		{
			if (serviceCreatedEventHandler != null)
			{
				serviceCreatedEventHandler(serviceId, serviceInstance);
			}
		}

		private static void InternalUnloadService(ServicePair service)
		{
			service.Load(true);
			if (service.Loaded == false)
				return;

			var instance = service.Instance as IService;

			if (instance == null)
			{
				service.Instance = null;
				return;
			}

			try
			{
				instance.Unload();
			}
			catch (Exception ex)
			{
				HandleException(instance, ex);
			}
			finally
			{
				service.Instance = null;
			}
		}

		private static void InternalRegisterService(ServicePair service)
		{
			lock (ServicesAndModulesSyncRoot)
			{
				ServicePair servicePair;
				if (iocServices.TryGetValue(service.Identifier, out servicePair))
				{
					if (servicePair.CanOverride())
					{
						iocServices[service.Identifier] = service;
						return;
					}
					throw new InvalidOperationException(servicePair.Loaded
						                                    ? string.Format(
							                                    "The service {0} ID {1} is already registered.", servicePair.Instance.GetType().FullName,
							                                    servicePair.Identifier.ToString("B"))
						                                    : string.Format("The service {0} is already registered.", servicePair.Identifier.ToString("B")));
				}
				iocServices.Add(service);
			}
		}

		#endregion

		#region ServicesProperties
		/// <summary>
		/// Always ready <see cref="IShell"/> interface, service <see cref="ProjectShell"/> implements.
		/// </summary>
		public static IShell Shell
		{
			get { return GetService<IShell>(); }
		}

		/// <summary>
		/// Always ready <see cref="IUIShell"/> interface, service <see cref="ProjectShell"/> implements. Equivalent is <see cref="IShell"/> interface.
		/// </summary>
		public static IUIShell UIShell
		{
			get { return GetService<IUIShell>(); }
		}

	    /// <summary>
	    /// Always ready <see cref="IGlobalsService"/> interface
	    /// </summary>
	    public static IGlobalsService Globals
	    {
	        get { return GetService<IGlobalsService>(); }
        }

		/// <summary>
		/// Always ready <see cref="IIocContainer"/> interface, service <see cref="ServiceManager"/> implements. Obsolete - you should use DI instead.
		/// </summary>
		public static IIocContainer Container
		{
			get { return GetService<IIocContainer>(); }
		}

		/// <summary>
		/// Always ready <see cref="IFeaturesService"/> interface.
		/// </summary>
		public static IFeaturesService Features
		{
			get { return GetService<IFeaturesService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IWindowService"/> interface.
		/// </summary>
		public static IWindowService Windows
		{
			get { return GetService<IWindowService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IEventsService"/> interface.
		/// </summary>
		public static IEventsService Events
		{
			get { return GetService<IEventsService>(); }
		}

		/// <summary>
		/// Always ready <see cref="ITextEditorService"/> interface.
		/// </summary>
		public static ITextEditorService TextEditors
		{
			get { return GetService<ITextEditorService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IDocumentService"/> interface.
		/// </summary>
		public static IDocumentService Documents
		{
			get { return GetService<IDocumentService>(); }
		}

		/// <summary>
		/// Always ready <see cref="ICommandService"/> interface.
		/// </summary>
		public static ICommandService Commands
		{
			get { return GetService<ICommandService>(); }
		}

		/// <summary>
		/// Always ready <see cref="ICommandBarService"/> interface.
		/// </summary>
		public static ICommandBarService CommandBars
		{
			get { return GetService<ICommandBarService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IUIContextsService"/> interface.
		/// </summary>
		public static IUIContextsService UIContexts
		{
			get { return GetService<IUIContextsService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IUICultureService"/> interface.
		/// </summary>
		public static IUICultureService UICulture
		{
			get { return GetService<IUICultureService>(); }
		}


		/// <summary>
		/// Always readt <see cref="IOutputService"/> interface.
		/// </summary>
		public static IOutputService Output
		{
			get { return GetService<IOutputService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IStatusBarService"/> interface.
		/// </summary>
		public static IStatusBarService StatusBar
		{
			get { return GetService<IStatusBarService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IVisualStyleService"/> interface.
		/// </summary>
		public static IVisualStyleService VisualStyle
		{
			get { return GetService<IVisualStyleService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IErrorListService"/> interface.
		/// </summary>
		public static IErrorListService ErrorList
		{
			get { return GetService<IErrorListService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IOptionService"/> interface.
		/// </summary>
		public static IOptionService Options
		{
			get { return GetService<IOptionService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IHelpService"/> interface.
		/// </summary>
		public static IHelpService Help
		{
			get { return GetService<IHelpService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IMessageService"/> interface.
		/// </summary>
		public static IMessageService Messages
		{
			get { return GetService<IMessageService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IWaitService"/> interface.
		/// </summary>
		public static IWaitService Wait
		{
			get { return GetService<IWaitService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IFileChangeService"/> interface.
		/// </summary>
		public static IFileChangeService FileChange
		{
			get { return GetService<IFileChangeService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IAsyncOperationService"/> interface.
		/// </summary>
		public static IAsyncOperationService AsyncOperations
		{
			get { return GetService<IAsyncOperationService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IProjectService"/> interface.
		/// </summary>
		public static IProjectService Projects
		{
			get { return GetService<IProjectService>(); }
		}

		/// <summary>
		/// Always ready <see cref="IModuleManager"/> interface, service <see cref="Common.Utils.PackageLoader"/> implements.
		/// </summary>
		public static IModuleManager Modules
		{
			get { return GetService<IModuleManager>(); }
		}

		/// <summary>
		/// Always ready <see cref="IImageRepository"/> interface.
		/// </summary>
		public static IImageRepository Images
		{
			get { return GetService<IImageRepository>(); }
		}

		/// <summary>
		/// Always ready <see cref="IShortcutManager"/> интерфейс.
		/// </summary>
		public static IShortcutManager Shortcuts
		{
			get { return GetService<IShortcutManager>(); }
		}

		/// <summary>
		/// Always ready <see cref="IAnalyticsService"/> intefrace.
		/// </summary>
		public static IAnalyticsService Analytics
		{
			get { return GetService<IAnalyticsService>(); }
		}
		#endregion

		/// <summary>
		/// This method searches the specific object for the specific ID.
		/// The container can be a child of IIocContainer type and creates the object instead.
		/// </summary>
		/// <param name="providerId">container id to search.</param>
		/// <returns>The found container or a null if nothing was found.</returns>
		public static IIocContainer GetContainer(Guid providerId)
		{
			return GetService<IIocContainer>()[providerId];
		}
		#endregion
        private class AutoServiceCreated<T> : IDisposable
            where T : class
		{

		    private readonly Action<T> serviceCreatedAction;
            private readonly Action<T> cleanUpAction;
		    private bool isCallbackCalled;
		    private bool disposed;

		    public AutoServiceCreated(Action<T> serviceCreatedAction, Action<T> cleanUpAction)
            {
                this.serviceCreatedAction = serviceCreatedAction;
                this.cleanUpAction = cleanUpAction;
            }

		    private void SubscribeToEvent(bool subscribe)
		    {
		        if (subscribe)
		        {
                    ServiceManager.ServiceCreated += OnServiceCreated;
		        }
		        else
		        {
		            ServiceManager.ServiceCreated -= OnServiceCreated;
		        }
		    }

		    private void OnServiceCreated(Guid serviceId, object serviceInstance)
		    {
		        if (serviceId == typeof(T).GUID)
		        {
		            try
		            {
		                InvokeCallback((T) serviceInstance);
		            }
		            finally
		            {
		                SubscribeToEvent(false);
		            }
                }
		    }

		    private void InvokeCallback(T instance)
		    {
                isCallbackCalled = true;
                (serviceCreatedAction)?.Invoke(instance);
		    }

		    public void CheckService()
		    {
                var service = ServiceManager.TryGetService<T>();
                if (service != null)
                {
                    InvokeCallback((T)service);
                }
                else
                {
                    SubscribeToEvent(true);
                }
		    }

		    public void Dispose()
		    {
		        if (!disposed)
		        {
		            disposed = true;
		            SubscribeToEvent(false);
		            if (isCallbackCalled && cleanUpAction != null)
		            {
		                var service = ServiceManager.TryGetService<T>();
		                if (service != null)
		                {
		                    cleanUpAction(service);
		                }
		            }
		        }
		    }
		}
	} // End of ServiceManager class

	/// <summary>
	/// Represents a class that handles exceptions.
	/// </summary>
	public class DirectHandledException : Exception
	{
		string additionalCallStack;

		/// <summary>
		/// Initializes a new instance of the <see cref="DirectHandledException"/> class.
		/// </summary>
		/// <param name="innerException">The inner exception.</param>
		/// <param name="additionalStack">The additional stack.</param>
		public DirectHandledException(Exception innerException, string additionalStack)
			: base(innerException.Message, innerException)
		{
			AdditionalCallStack = additionalStack;
		}

		/// <summary>
		/// Gets or sets the additional call stack.
		/// </summary>
		/// <value>The additional call stack.</value>
		public string AdditionalCallStack
		{
			get { return additionalCallStack; }
			private set { additionalCallStack = value; }
		}
	}

	/// <summary>
	/// Represents a window that implements the IWin32Window interface.
	/// </summary>
	public class Win32Window : IWin32Window
	{
		private readonly IntPtr mHandle;

		/// <summary>
		/// Initializes a new instance of the <see cref="Win32Window"/> class.
		/// </summary>
		/// <param name="windowHandle">The window handle.</param>
		public Win32Window(IntPtr windowHandle)
		{
			mHandle = windowHandle;
		}

		/// <summary>
		/// Gets the window handle.
		/// </summary>
		/// <value></value>
		/// <returns>The window object that implements <see cref="IWin32Window"/>.
		/// </returns>
		public IntPtr Handle
		{
			get
			{
				return mHandle;
			}
		}
	}

	/// <summary>
	/// Represents a EditorStylesAggregate.
	/// </summary>
	public class EditorStylesAggregate
	{
		private IEditorStylesOptionGroup editorStyles;

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorStylesAggregate"/> class.
		/// </summary>
		/// <param name="instance">The editor styles option group.</param>
		public EditorStylesAggregate(IEditorStylesOptionGroup instance)
		{
			editorStyles = instance;
		}

		/// <summary>
		/// Copies to.
		/// </summary>
		/// <param name="optionGroup">The option group.</param>
		public void CopyTo(IOptionGroup optionGroup)
		{
			IEditorStylesOptionGroup options = (IEditorStylesOptionGroup)optionGroup;
			IDictionary<string, ColoredElement> stylesOptions = options.GetStyles(false);
			IDictionary<string, ColoredElement> styles = editorStyles.GetStyles(false);
			stylesOptions.Clear();
			foreach (KeyValuePair<string, ColoredElement> pair in styles)
				stylesOptions.Add(pair.Key, pair.Value.Clone());
			stylesOptions = options.GetStyles(true);
			styles = editorStyles.GetStyles(true);
			stylesOptions.Clear();
			foreach (KeyValuePair<string, ColoredElement> pair in styles)
				stylesOptions.Add(pair.Key, pair.Value.Clone());
		}

		/// <summary>
		/// Loads the specified editor style with the specified info from given key.
		/// It uses <see cref="RegistryKey">Registry</see> as a source for the data.
		/// </summary>
		/// <param name="key">The registry key.</param>
		public void Load(RegistryKey key)
		{
			IDictionary<string, ColoredElement> styles = editorStyles.GetStyles(false);
			if (styles != null)
				LoadStyles(key, editorStyles.StylesOptionName, string.Empty, styles);
			styles = editorStyles.GetStyles(true);
			if (styles != null)
				LoadStyles(key, editorStyles.StylesOptionName, "Dark", styles);
		}

		/// <summary>
		/// Loads the specified editor style.
		/// </summary>
		/// <param name="storage">The storage to use as a style definition source.</param>
		public void Load(IObjectStorage storage)
		{
			if (storage.Contains(editorStyles.StylesOptionName))
			{
				storage.OpenSubNode(editorStyles.StylesOptionName, false);
				try
				{
					IDictionary<string, ColoredElement> styles = editorStyles.GetStyles(false);
					if (styles != null)
						LoadStyles(storage, string.Empty, styles);
					styles = editorStyles.GetStyles(true);
					if (styles != null)
						LoadStyles(storage, "Dark", styles);
				}
				finally
				{
					storage.CloseSubNode();
				}
			}
		}

		/// <summary>
		/// Saves the specified editor style into given the registry key.
		/// </summary>
		/// <param name="key">The registry key.</param>
		public void Save(RegistryKey key)
		{
			IDictionary<string, ColoredElement> styles = editorStyles.GetStyles(false);
			if (styles != null)
				SaveStyles(key, editorStyles.StylesOptionName, string.Empty, styles);
			styles = editorStyles.GetStyles(true);
			if (styles != null)
				SaveStyles(key, editorStyles.StylesOptionName, "Dark", styles);
		}

		/// <summary>
		/// Saves the specified editor style into given the specified XML writer.
		/// </summary>
		/// <param name="xmlOut">The XML writer.</param>
		public void Save(System.Xml.XmlWriter xmlOut)
		{
			var storage = new Common.ObjectSerializer.XmlStorage(null, xmlOut);
			storage.OpenSubNode(editorStyles.StylesOptionName, true);
			IDictionary<string, ColoredElement> styles = editorStyles.GetStyles(false);
			if (styles != null)
				SaveStyles(storage, string.Empty, styles);
			styles = editorStyles.GetStyles(true);
			if (styles != null)
				SaveStyles(storage, "Dark", styles);
			storage.CloseSubNode();
		}

		private void LoadStyles(RegistryKey key, string styles, string suffix, IDictionary<string, ColoredElement> elements)
		{
			using (var skey = key.OpenSubKey(styles))
			{
				if (skey != null)
				{
					foreach (string name in elements.Keys)
					{
						string value = (string)skey.GetValue(name + suffix);
						if (value != null)
							elements[name].SerializationString = value;
					}
				}
			}
		}

		private void LoadStyles(IObjectStorage storage, string suffix, IDictionary<string, ColoredElement> elements)
		{
			foreach (string descriptor in elements.Keys)
			{
				string key = descriptor + suffix;
				if (storage.Contains(key))
					elements[descriptor].SerializationString = (string)storage[key];
			}
		}

		/// <summary>
		/// Saves the style option.
		/// </summary>
		/// <param name="key">The registry key.</param>
		/// <param name="styles">The styles.</param>
		/// <param name="suffix">The suffix.</param>
		/// <param name="elements">The elements.</param>
		void SaveStyles(RegistryKey key, string styles, string suffix, IDictionary<string, ColoredElement> elements)
		{
			using (var skey = key.CreateSubKey(styles))
			{
				foreach (KeyValuePair<string, ColoredElement> pair in elements)
					skey.SetValue(pair.Key + suffix, pair.Value.SerializationString);
			}
		}

		private void SaveStyles(IObjectStorage storage, string suffix, IDictionary<string, ColoredElement> elements)
		{
			foreach (KeyValuePair<string, ColoredElement> pair in elements)
				storage[pair.Key + suffix] = pair.Value.SerializationString;
		}
	}

	/// <summary>
	/// Represents a class that provides all constants related with the visual style service.
	/// </summary>
	public static class VisualStyleConstants
	{
		#region Font UI

		/// <summary>
		/// Microsoft Sans Serif 8.25px Regular - normal font for UI.
		/// </summary>
		public static System.Drawing.Font FontUI;

		/// <summary>
		/// Microsoft Sans Serif 8.25px Bold - normal bold font for UI.
		/// </summary>
		public static System.Drawing.Font FontUIBold;

		private static string[] fonts = { "Tahoma", "Microsoft Sans Serif", "Arial" };

		/// <summary>
		/// Initializes static members of the <see cref="VisualStyleConstants"/> class.
		/// </summary>
		static VisualStyleConstants()
		{
			foreach (string fName in fonts) {
				WinUtils.FixFPU();
				FontUI = GetMonoSpacedFont(fName, 8.25f, System.Drawing.FontStyle.Regular);
				WinUtils.FixFPU();
				FontUIBold = GetMonoSpacedFont(fName, 8.25f, System.Drawing.FontStyle.Bold);
				if (FontUI != null && FontUIBold != null) {
					break;
				}
			}
			if (FontUI == null || FontUIBold == null) {
				FontUI = System.Drawing.SystemFonts.DefaultFont;
				FontUIBold = System.Drawing.SystemFonts.DefaultFont;
			}

			List<string> monotypeFonts = new List<string>(5);
			if (WinUtils.IsWine()) {
				monotypeFonts.Add("Bitstream Vera Sans Mono");
				monotypeFonts.Add("Ubuntu");
				monotypeFonts.Add("Liberation Mono");
			}
			monotypeFonts.Add("Consolas");
			monotypeFonts.Add("Courier New");

			for (int i = 0; i < monotypeFonts.Count; i++) {
				WinUtils.FixFPU();
				FontMonotype = GetMonoSpacedFont(monotypeFonts[i], 8.25f, System.Drawing.FontStyle.Regular);
				WinUtils.FixFPU();
				FontMonotypeBold = GetMonoSpacedFont(monotypeFonts[i], 8.25f, System.Drawing.FontStyle.Bold);
				if (FontMonotype != null && FontMonotypeBold != null) {
					break;
				}
			}
			if (FontMonotype == null || FontMonotypeBold == null) {
				FontMonotype = System.Drawing.SystemFonts.DefaultFont;
				FontMonotypeBold = System.Drawing.SystemFonts.DefaultFont;
			}
		}

		#endregion

		#region Font Monotype

		/// <summary>
		/// DejaVu Sans Mono (<see cref="Consolas">Consolas</see> or <see cref="Courier New">Courier New</see>) 8.25px Regular - normal monotype font for UI.
		/// </summary>
		public static System.Drawing.Font FontMonotype;

		/// <summary>
		/// DejaVu Sans Mono (<see cref="Consolas">Consolas</see> or <see cref="Courier New">Courier New</see>) 8.25px Bold - normal monotype font for UI.
		/// </summary>
		public static System.Drawing.Font FontMonotypeBold;

		/// <summary>
		/// Method checks that the font has specifed font family name (sees the result Font.FontName which can be an substitution used GDI), and if it is true returns this font; otherwise returns null.
		/// </summary>
		/// <param name="fontName">Name font.</param>
		/// <param name="emSize">Size in float.</param>
		/// <param name="style">Font style.</param>
		/// <returns>Retur the created font, if can't create [font] with specifed font family name, then returns null.</returns>
		private static System.Drawing.Font GetMonoSpacedFont(string fontName, float emSize, System.Drawing.FontStyle style)
		{
			System.Drawing.Font font = null;
			try {
				font = new System.Drawing.Font(fontName, emSize, style, System.Drawing.GraphicsUnit.Point);
				if (font?.FontFamily.Name == fontName)
					return font;
			}
			catch { }	// Font is not available in the system.
			font?.Dispose();
			return null;
		}

		#endregion
	}

	#region AsyncOperation params

	/// <summary>
	/// Information about the event of an asynchronous operation.
	/// </summary>
	/// <remarks>Some members may be null. Depends on the invocation point of the event.</remarks>
	public class AsyncOperationEventArgs : EventArgs
	{
		private IAsyncOperation asyncOperation;
		private object parameter;

		/// <summary>
		/// Initializes a new instance of the <see cref="AsyncOperationEventArgs"/> class.
		/// </summary>
		/// <param name="asyncOperation">The asynchronous operation.</param>
		public AsyncOperationEventArgs(IAsyncOperation asyncOperation)
		{
			this.asyncOperation = asyncOperation;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AsyncOperationEventArgs"/> class.
		/// </summary>
		/// <param name="asyncOperation">The asynchronous operation.</param>
		/// <param name="parameter">The parameter.</param>
		public AsyncOperationEventArgs(IAsyncOperation asyncOperation, object parameter)
		{
			this.asyncOperation = asyncOperation;
			this.parameter = parameter;
		}

		/// <summary>
		/// Gets the asynchronous operation.
		/// </summary>
		/// <value>The asynchronous operation.</value>
		public IAsyncOperation AsyncOperation
		{
			get { return asyncOperation; }
		}

		/// <summary>
		/// Additional event parameter.
		/// </summary>
		/// <value>The parameter.</value>
		public object Parameter
		{
			get { return parameter; }
			set { parameter = value; }
		}
	}
	#endregion
	#region AsyncExceptionEventArgs class
	/// <summary>
	/// Information about the exception of an asynchronous operation.
	/// </summary>
	public class AsyncExceptionEventArgs : System.Threading.ThreadExceptionEventArgs
	{
		private IAsyncOperation asyncOperation;

		/// <summary>
		/// Initializes a new instance of the <see cref="AsyncExceptionEventArgs"/> class.
		/// </summary>
		/// <param name="asyncOperation">The asynchronous operation.</param>
		/// <param name="exception">The exception.</param>
		public AsyncExceptionEventArgs(IAsyncOperation asyncOperation, Exception exception)
			: base(exception)
		{
			this.asyncOperation = asyncOperation;
		}

		/// <summary>
		/// Gets the asynchronous operation.
		/// </summary>
		/// <value>The asynchronous operation.</value>
		public IAsyncOperation AsyncOperation
		{
			get { return asyncOperation; }
		}
	}
	#endregion
}
