/*
 * Adds extra glyph factory and glyph mouse processor providers to the editor's glyph margin by
 * reflecting into private state of the text editor factory service. The two generic Register
 * methods record a provider type and subscribe once to TextViewCreated. The first view creation
 * then runs a single injection pass that appends one entry per recorded type to the glyph margin
 * provider's private lists. Each injected entry pairs a factory delegate that creates the type
 * with Activator.CreateInstance and a metadata proxy answered by GlyphMetadataProvider for that
 * type. Dispose unsubscribes from the event.
 */
using Castle.Core.Internal;
using Devart.SytaTor.Integration.DynamicProxy;
using Microsoft.VisualStudio.Text.Editor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq.Expressions;
using System.Reflection;
using VsMef = Microsoft.VisualStudio.Utilities;

namespace Devart.SytaTor.Integration.Text.Editor
{
	public class GlyphMarginExtensionsRegistrator : IDisposable
	{
		readonly ITextEditorFactoryService editorFactoryService;
		/// <summary>
		/// These lists are read only in the single injection pass, so a type registered after the
		/// first text view has been created is never added.
		/// </summary>
		readonly List<Type> glyphFactoryProviders;
		readonly List<Type> mouseProcessorProviders;

		/// <summary>
		/// Set once and never cleared, so the handler is attached at most once, even after it has
		/// detached itself.
		/// </summary>
		bool subscribed;
		public GlyphMarginExtensionsRegistrator(ITextEditorFactoryService editorFactoryService)
		{
			this.editorFactoryService = editorFactoryService;
			glyphFactoryProviders = new List<Type>();
			mouseProcessorProviders = new List<Type>();
		}

		#region Finalizer, Dispose

		~GlyphMarginExtensionsRegistrator()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only an explicit Dispose detaches the handler; the finalizer path touches no other
		/// object.
		/// </summary>
		protected virtual void Dispose(bool isDisposing)
		{
			if (isDisposing)
			{
				editorFactoryService.TextViewCreated -= EditorFactoryService_TextViewCreated;
			}
		}

		#endregion Finalizer, Dispose
		
		public void RegisterGlyphFactoryProvider<T>() where T : IGlyphFactoryProvider
		{
			EnsureSubscribed();
			glyphFactoryProviders.Add(typeof(T));
		}

		public void RegisterGlyphMouseProcessorProvider<T>() where T : IGlyphMouseProcessorProvider
		{
			EnsureSubscribed();
			mouseProcessorProviders.Add(typeof(T));
		}

		#region Events
		void EnsureSubscribed()
		{
			if (!subscribed)
			{
				subscribed = true;
				editorFactoryService.TextViewCreated += EditorFactoryService_TextViewCreated;
			}
		}

		void EditorFactoryService_TextViewCreated(object sender, TextViewCreatedEventArgs e)
		{
			//It is dirty hack, but without it code will crush with exception on MarginState initialization
			editorFactoryService.TextViewCreated -= EditorFactoryService_TextViewCreated;

			var marginState = editorFactoryService.GetType()
			.GetProperty("MarginState", BindingFlags.Instance | BindingFlags.NonPublic)
			.GetValue(editorFactoryService);

			IList orderedMarginProviders = (IList)marginState.GetType()
				.GetProperty("OrderedMarginProviders")
				.GetValue(marginState);

			// The list's element type has two generic arguments, the second being the metadata
			// interface; it must expose Metadata and Value properties and a constructor taking a
			// factory delegate and a metadata object.
			var metadataViewType = orderedMarginProviders.GetType().GetGenericArguments()[0];
			var metadataGetter = metadataViewType.GetProperty("Metadata");
			var valueGetter = metadataViewType.GetProperty("Value");

			var metadataType = metadataViewType.GetGenericArguments()[1];

			object glyphMetadata = null;
			// Picks the first entry whose orderable metadata Name is "Glyph"; when there is none,
			// no registered type is injected.
			foreach (var provider in orderedMarginProviders)
			{
				var metadata = (VsMef.IOrderable)metadataGetter.GetValue(provider);
				if (string.Equals("Glyph", metadata.Name))
				{
					glyphMetadata = provider;
					break;
				}
			}

			if (glyphMetadata != null)
			{
				// Value yields the glyph margin provider object itself, whose private
				// GlyphFactoryProviders and GlyphMouseProcessorProviders lists are extended below.
				glyphMetadata = valueGetter.GetValue(glyphMetadata);

				orderedMarginProviders = (IList)glyphMetadata.GetType().GetField("GlyphFactoryProviders",
					BindingFlags.Instance | BindingFlags.NonPublic).GetValue(glyphMetadata);

				metadataViewType = orderedMarginProviders.GetType().GetGenericArguments()[0];
				metadataType = metadataViewType.GetGenericArguments()[1];

				foreach (var type in glyphFactoryProviders)
				{
					var factory = new Func<IGlyphFactoryProvider>(() => (IGlyphFactoryProvider)Activator.CreateInstance(type));
					// The interceptor is GlyphMetadataProvider closed over the registered type, so
					// the proxy reports that type's own Name, Order and tagger attributes.
					var metadata = ProxyGenerator.Generator.CreateInterfaceProxyWithoutTarget(metadataType, 
						(Castle.DynamicProxy.IInterceptor)Activator.CreateInstance(typeof(GlyphMetadataProvider<>).MakeGenericType(type)));

					var item = metadataViewType
						.GetConstructor(new[] { typeof(Func<IGlyphFactoryProvider>), metadataType })
						.Invoke(new object[] { factory, metadata });

					orderedMarginProviders.Add(item);
				}

				orderedMarginProviders = (IList)glyphMetadata.GetType().GetField("GlyphMouseProcessorProviders",
					BindingFlags.Instance | BindingFlags.NonPublic).GetValue(glyphMetadata);

				metadataViewType = orderedMarginProviders.GetType().GetGenericArguments()[0];
				metadataType = metadataViewType.GetGenericArguments()[1];

				foreach (var type in mouseProcessorProviders)
				{
					Func<IGlyphMouseProcessorProvider> factory = 
						() => (IGlyphMouseProcessorProvider)Activator.CreateInstance(type);
					var metadata = ProxyGenerator.Generator.CreateInterfaceProxyWithoutTarget(metadataType,
						(Castle.DynamicProxy.IInterceptor)Activator.CreateInstance(typeof(GlyphMetadataProvider<>).MakeGenericType(type)));

					var item = metadataViewType
						.GetConstructor(new [] { typeof(Func<IGlyphMouseProcessorProvider>), metadataType })
						.Invoke(new object[] { factory, metadata });

					orderedMarginProviders.Add(item);
				}
			}
		}
		#endregion Events
	}
}
