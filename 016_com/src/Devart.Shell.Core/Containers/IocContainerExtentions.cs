/*
 * Generic shorthands over IIocContainerBuilder and IIocContainer that turn type parameters into
 * Type arguments for the untyped calls. The TComponent : TService constraint makes the compiler
 * reject a component that does not implement or derive from its service type.
 */
namespace Devart.Shell {
    public static class IocContainerExtentions {
		public static void Register<TComponent, TService>(this IIocContainerBuilder container) where TComponent : TService {
			container.Register(typeof(TComponent), typeof(TService));
		}

		public static void Register<TComponent, TService>(this IIocContainerBuilder container, string serviceName) where TComponent : TService {
			container.Register(typeof(TComponent), typeof(TService), serviceName);
		}

		public static void RegisterSingletone<TComponent, TService>(this IIocContainerBuilder container) where TComponent : TService {
			container.RegisterSingletone(typeof(TComponent), typeof(TService));
		}

		public static void RegisterSingletone<TComponent, TService>(this IIocContainerBuilder container, string serviceName) where TComponent : TService {
			container.RegisterSingletone(typeof(TComponent), typeof(TService), serviceName);
		}

        /// <summary>
        /// The untyped result is cast to T, so an object of another type throws
        /// InvalidCastException at this cast.
        /// </summary>
        public static T Resolve<T>(this IIocContainer container, params object[] args) {
            return (T)container.Resolve(typeof(T), args);
        }

    }
}
