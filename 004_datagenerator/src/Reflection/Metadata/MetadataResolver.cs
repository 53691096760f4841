using System;
using Devart.SytaTor;

namespace Reflection.Metadata
{
	internal static class MetadataResolver
	{
		public static RuntimeTypeHandle GetTypeHandle(int token)
		{
			switch (token)
			{
				case 16777322:
					return typeof(TrialRes).TypeHandle;
				default:
					throw new ArgumentOutOfRangeException(nameof(token));
			}
		}
	}
}
