/*
 * Castle DynamicProxy interceptor that lets a target-less proxy stand in for a tagger provider's
 * metadata. It answers the ContentTypes, TagTypes and TextViewRoles getters from the attributes on
 * T, which the constructor reads once.
 */
using Castle.DynamicProxy;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Utilities;
using System;

namespace Devart.SytaTor.Integration.Text.Tagging
{
	class TaggerMetadataProvider<T> : IInterceptor
    {
        readonly string[] contentTypes;

        readonly Type[] tagTypes;

        readonly string[] viewRoles;

        public TaggerMetadataProvider()
        {
            var type = typeof(T);

            var customAttributes = type.GetCustomAttributes(typeof(ContentTypeAttribute), false);
			// Holds one entry per ContentTypeAttribute, each being that attribute's string; with
			// no attribute the array is empty.
			contentTypes = Array.ConvertAll(customAttributes, val => ((ContentTypeAttribute)val).ContentTypes);

            customAttributes = type.GetCustomAttributes(typeof(Microsoft.VisualStudio.Text.Tagging.TagTypeAttribute), false);
			tagTypes = Array.ConvertAll(customAttributes, val => ((Microsoft.VisualStudio.Text.Tagging.TagTypeAttribute)val).TagTypes);

            customAttributes = type.GetCustomAttributes(typeof(TextViewRoleAttribute), false);
			// Unlike the other two values, the roles are null rather than empty when T has no
			// TextViewRoleAttribute.
			viewRoles = customAttributes.Length > 0 ? Array.ConvertAll(customAttributes, val => ((TextViewRoleAttribute)val).TextViewRoles) : null;
        }

        public virtual void Intercept(IInvocation invocation)
        {
            // Getters are matched by their compiled method names, and this class sets no return
            // value for any other member.
            switch (invocation.Method.Name)
            {
                case "get_ContentTypes":
                    invocation.ReturnValue = contentTypes;
                    break;
                case "get_TagTypes":
                    invocation.ReturnValue = tagTypes;
                    break;
                case "get_TextViewRoles":
                    invocation.ReturnValue = viewRoles;
                    break;
            }
        }
    }
}
