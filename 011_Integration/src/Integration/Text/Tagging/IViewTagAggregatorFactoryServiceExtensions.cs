/*
 * Adds a view tagger provider type to a view tag aggregator factory service at run time by
 * appending an entry to the service's private ViewTaggerProviders list, built through reflection.
 */
using Castle.Core.Internal;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.VisualStudio.Text.Tagging;
using System;
using Devart.SytaTor.Integration.DynamicProxy;

namespace Devart.SytaTor.Integration.Text.Tagging
{
	public static class IViewTagAggregatorFactoryServiceExtensions
	{
		public static void RegisterViewTaggerProvider<T>(this IViewTagAggregatorFactoryService service) where T : IViewTaggerProvider
		{
			IList baseProviders = (IList)service.GetType()
				.GetProperty("ViewTaggerProviders", BindingFlags.Instance | BindingFlags.NonPublic)
				.GetValue(service);

			// The second generic argument is the metadata interface the proxy implements, and the
			// element type's constructor must accept a Func<IViewTaggerProvider> and that
			// interface.
			var taggerProviderType = baseProviders.GetType().GetGenericArguments()[0];
			var providerType = taggerProviderType.GetGenericArguments()[1];

			Func<IViewTaggerProvider> factory = () => (IViewTaggerProvider)Activator.CreateInstance(typeof(T));
			var metadata = ProxyGenerator.Generator.CreateInterfaceProxyWithoutTarget(providerType, new TaggerMetadataProvider<T>());

			var provider = taggerProviderType
				.GetConstructor(new[] { typeof(Func<IViewTaggerProvider>), providerType })
				.Invoke(new object[] { factory, metadata });

			baseProviders.Add(provider);
		}
	}
}
