/*
 * Castle DynamicProxy interceptor for classification format metadata. It runs the base interceptor
 * first, then supplies Before and After from T's OrderAttributes and ClassificationTypeNames from
 * its ClassificationTypeAttributes, all read once in the constructor.
 */
using Castle.DynamicProxy;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;
using System;

namespace Devart.SytaTor.Integration.Text.Classification
{
    class ClassificationFormatMetadataProvider<T> : EditorFormatMetadataProvider<T>
    {
        readonly System.Collections.Generic.List<string> before;
        readonly System.Collections.Generic.List<string> after;
        readonly string[] classificationTypeNames;
        public ClassificationFormatMetadataProvider()
        {
            Type type = typeof(T);
            before = new System.Collections.Generic.List<string>();
            after = new System.Collections.Generic.List<string>();
            object[] customAttributes = type.GetCustomAttributes(typeof(OrderAttribute), false);
            // Each OrderAttribute may add to both lists, and a null or empty Before or After is
            // skipped, so Order(Before = "X") alone gives before = [X] and an empty after.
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
            customAttributes = type.GetCustomAttributes(typeof(ClassificationTypeAttribute), false);
            // Holds one name string per attribute, or null when T has none, while the order lists
            // stay empty rather than null.
            classificationTypeNames = customAttributes.Length != 0 ? Array.ConvertAll(customAttributes, val => ((ClassificationTypeAttribute)val).ClassificationTypeNames) : null;
        }

        public override void Intercept(IInvocation invocation)
        {
            // The base runs first, so for the three getters below the values set here replace
            // anything the base set.
            base.Intercept(invocation);
            switch (invocation.Method.Name)
            {
                case "get_Before":
                    invocation.ReturnValue = before;
                    break;
                case "get_After":
                    invocation.ReturnValue = after;
                    break;
                case "get_ClassificationTypeNames":
                    invocation.ReturnValue = classificationTypeNames;
                    break;
            }
        }
    }
}
