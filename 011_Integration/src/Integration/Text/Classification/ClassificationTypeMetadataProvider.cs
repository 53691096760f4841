/*
 * A Castle DynamicProxy interceptor that answers only the Name getter, with the constructor's
 * name; other calls get no return value set.
 */
using Castle.DynamicProxy;

namespace Devart.SytaTor.Integration.Text.Classification {
	class ClassificationTypeMetadataProvider : IInterceptor {
		private readonly string name;

		public ClassificationTypeMetadataProvider(string name) {
			this.name = name;
		}

		public virtual void Intercept(IInvocation invocation) {
			if (invocation.Method.Name == "get_Name")
				invocation.ReturnValue = this.name;
		}
	}
}
