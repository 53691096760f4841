/*
 * Castle DynamicProxy interceptor that answers the Name, Before and After getters of a glyph
 * metadata proxy from the attributes on T, after letting TaggerMetadataProvider handle its own
 * getters.
 */
using Castle.DynamicProxy;
using Devart.SytaTor.Integration.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Integration.Text.Editor
{
	class GlyphMetadataProvider<T> : TaggerMetadataProvider<T>
	{
		readonly string name;
		readonly List<string> before;
		readonly List<string> after;
		public GlyphMetadataProvider()
		{
			Type type = typeof(T);
			object[] customAttributes = type.GetCustomAttributes(typeof(NameAttribute), false);
			// T must carry a NameAttribute; the first one found is used, and a type without any
			// throws here.
			name = ((NameAttribute)customAttributes[0]).Name;
			before = new List<string>();
			after = new List<string>();
			customAttributes = type.GetCustomAttributes(typeof(OrderAttribute), false);
			foreach (OrderAttribute orderAttribute in customAttributes)
			{
				if (!string.IsNullOrEmpty(orderAttribute.After))
				{
					after.Add(orderAttribute.After);
				}
				if (!string.IsNullOrEmpty(orderAttribute.Before))
				{
					before.Add(orderAttribute.Before);
				}
			}
		}

		public override void Intercept(IInvocation invocation)
		{
			base.Intercept(invocation);
			switch (invocation.Method.Name)
			{
				case "get_Name":
					invocation.ReturnValue = name;
					break;
				case "get_Before":
					invocation.ReturnValue = before;
					break;
				case "get_After":
					invocation.ReturnValue = after;
					break;
			}
		}
	}
}
