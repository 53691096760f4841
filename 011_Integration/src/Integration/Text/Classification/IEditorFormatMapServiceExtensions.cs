/*
 * Registers editor format definition T at run time by appending an entry to the service's
 * non-public _formats list via reflection. The entry pairs a factory for T with a proxy of the
 * element type's second generic argument. Through EditorFormatMetadataProvider<T>, that proxy's
 * Name and UserVisible come from T's attributes.
 */
using System;
using System.Collections;
using System.Reflection;
using Devart.SytaTor.Integration.DynamicProxy;
using Microsoft.VisualStudio.Text.Classification;

namespace Devart.SytaTor.Integration.Text.Classification {
	public static class IEditorFormatMapServiceExtensions {
		public static void RegisterEditFormatDefinition<T>(this IEditorFormatMapService service) where T : EditorFormatDefinition {
			var formats = (IList)service.GetType().GetProperty("_formats", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
			Type defListType = formats.GetType().GetGenericArguments()[0];
			Type definitonType = defListType.GetGenericArguments()[1];

			Func<EditorFormatDefinition> newFormat = () => { return (EditorFormatDefinition)Activator.CreateInstance<T>(); };
			var metadata = ProxyGenerator.Generator.CreateInterfaceProxyWithoutTarget(definitonType, new EditorFormatMetadataProvider<T>());
			var ef = defListType.GetConstructor(new Type[] { typeof(Func<EditorFormatDefinition>), definitonType }).Invoke(new object[] { newFormat, metadata });

			formats.Add(ef);
		}
	}
}
