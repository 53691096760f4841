/*
 * Registers classification format T at run time by adding an entry to the service's non-public
 * _formats list through reflection. Each entry is built from the list's own element type, whose
 * constructor takes a factory and a metadata object. The metadata is a proxy of that type's second
 * generic argument, and T is created only when the factory runs.
 */
using System;
using System.Collections;
using System.Reflection;
using Devart.SytaTor.Integration.DynamicProxy;
using Microsoft.VisualStudio.Text.Classification;

namespace Devart.SytaTor.Integration.Text.Classification {
	public static class IClassificationFormatMapServiceExtensions {
		public static void RegisterClassificationFormat<T>(this IClassificationFormatMapService service) where T : ClassificationFormatDefinition {
			var formats = (IList)service.GetType().GetProperty("_formats", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
			Type defListType = formats.GetType().GetGenericArguments()[0];
			Type definitonType = defListType.GetGenericArguments()[1];

			Func<ClassificationFormatDefinition> newFormat = () => { return (ClassificationFormatDefinition)Activator.CreateInstance<T>(); };
			var metadata = ProxyGenerator.Generator.CreateInterfaceProxyWithoutTarget(definitonType, new ClassificationFormatMetadataProvider<T>());
			var ef = defListType.GetConstructor(new Type[] { typeof(Func<ClassificationFormatDefinition>), definitonType }).Invoke(new object[] { newFormat, metadata });

			formats.Add(ef);
		}
	}
}
