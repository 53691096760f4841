/*
 * Adds a tagger provider type to a buffer tag aggregator factory service at run time by appending
 * an entry to the service's private BufferTaggerProviders list, built through reflection from the
 * list's element type.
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
	public static class IBufferTagAggregatorFactoryServiceExtensions
	{
		public static void RegisterTaggerProvider<T>(this IBufferTagAggregatorFactoryService service)
			where T : ITaggerProvider
		{
			IList baseProviders = (IList)service.GetType()
				.GetProperty("BufferTaggerProviders", BindingFlags.Instance | BindingFlags.NonPublic)
				.GetValue(service);

			var taggerProviderType = baseProviders.GetType().GetGenericArguments()[0];
			var providerType = taggerProviderType.GetGenericArguments()[1];

			// Each call of the factory creates a new T, and the metadata proxy reports T's
			// ContentType, TagType and TextViewRole attributes through TaggerMetadataProvider.
			Func<ITaggerProvider> factory = () => (ITaggerProvider)Activator.CreateInstance(typeof(T));
			var metadata = ProxyGenerator.Generator.CreateInterfaceProxyWithoutTarget(providerType, new TaggerMetadataProvider<T>());

			var provider = taggerProviderType
				.GetConstructor(new[] { typeof(Func<ITaggerProvider>), providerType })
				.Invoke(new [] { factory, metadata });

			baseProviders.Add(provider);
		}
	}
}
