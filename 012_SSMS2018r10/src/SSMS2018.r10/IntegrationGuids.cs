/*
 * Declares fixed GUID values as static readonly fields in two internal classes, which other code
 * can read without creating an instance.
 */
using System;

namespace Devart.SytaTor.Integration
{
	internal class IntegrationGuids
	{
		public IntegrationGuids()
		{
		}

		public static readonly Guid PrimaryGuid = new Guid("{52692960-56BC-4989-B5D3-94C47A513E8D}");

		public static readonly Guid SecondaryGuid = new Guid("{316F4DE6-3CA4-4f0d-B003-962D28F65238}");
	}


	internal static class IntegrationCommandGuids
	{
		/// <summary>
		/// This string has no braces, unlike the ones above; the Guid string constructor accepts
		/// both forms.
		/// </summary>
		public static readonly Guid DefaultGuid = new Guid("A8009E8B-9327-4534-9F62-4E09F85C717E");
	}
}
