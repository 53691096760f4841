/*
 * Registers a classification type by name at run time through the registry service's non-public
 * members. It appends a definition entry to _classificationTypeDefinitions: a factory plus a proxy
 * whose Name getter returns the given name. It then calls CreateClassificationType with no base
 * types when the _classificationTypes dictionary exists and lacks the name.
 */
using System;
using System.Collections;
using System.Reflection;
using Devart.SytaTor.Integration.DynamicProxy;
using Microsoft.VisualStudio.Text.Classification;

namespace Devart.SytaTor.Integration.Text.Classification {
	public static class IClassificationTypeRegistryServiceExtensions {
		public static void RegisterClassificationType(this IClassificationTypeRegistryService service, string name) {
			var typeDefinitions = (IList)service.GetType().GetProperty("_classificationTypeDefinitions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
			Type listType = typeDefinitions.GetType().GetGenericArguments()[0];
			Type definitonType = listType.GetGenericArguments()[1];

			Func<ClassificationTypeDefinition> newType = () => { return new ClassificationTypeDefinition(); };
			var metadata = ProxyGenerator.Generator.CreateInterfaceProxyWithoutTarget(definitonType, new ClassificationTypeMetadataProvider(name));
			var ctd = listType.GetConstructor(new Type[] { typeof(Func<ClassificationTypeDefinition>), definitonType }).Invoke(new object[] { newType, metadata });
			// There is no duplicate check here, so a repeated name adds another definition entry.
			typeDefinitions.Add(ctd);

			// _classificationTypes is read as a field, unlike the property read above; if it is
			// null, the type is not created.
			var classificationTypes = (IDictionary)service.GetType().GetField("_classificationTypes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
			if (classificationTypes != null) {
				var t = classificationTypes.GetValueOrDefault(name, null);
				if (t == null)
					service.CreateClassificationType(name, new IClassificationType[] { });
			}
		}
	}
}
