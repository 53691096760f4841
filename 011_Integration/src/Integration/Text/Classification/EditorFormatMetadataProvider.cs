/*
 * A Castle DynamicProxy interceptor that answers the Name and UserVisible getters of a metadata
 * interface. Their values are read once from T's NameAttribute and UserVisibleAttribute; other
 * calls get no return value set.
 */
using System.Reflection;
using Castle.DynamicProxy;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Utilities;

namespace Devart.SytaTor.Integration.Text.Classification {
	class EditorFormatMetadataProvider<T> : IInterceptor {
		private readonly string name;
		private readonly bool userVisible;

		public EditorFormatMetadataProvider() {
			var type = typeof(T);
			var attr = type.GetCustomAttributes(typeof(NameAttribute), false);
			// T must carry NameAttribute, or attr[0] throws IndexOutOfRangeException.
			this.name = ((NameAttribute)attr[0]).Name;
			attr = type.GetCustomAttributes(typeof(UserVisibleAttribute), false);
			// Without UserVisibleAttribute, userVisible stays false.
			if (attr.Length != 0)
				this.userVisible = ((UserVisibleAttribute)attr[0]).UserVisible;
		}

		public virtual void Intercept(IInvocation invocation) {
			switch (invocation.Method.Name) {
				case "get_Name":
					invocation.ReturnValue = this.name;
					break;
				case "get_UserVisible":
					invocation.ReturnValue = this.userVisible;
					break;
			}
		}
	}
}
