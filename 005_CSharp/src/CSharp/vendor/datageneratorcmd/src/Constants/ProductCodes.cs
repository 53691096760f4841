/*
 * Fixed integer codes that tell product editions apart.
 */
namespace Constants {
    internal static class ProductCodes {
		public const int Base = 0;
		public const int Trial = 3;
		public const int Standard = 40;
		public const int Professional = 41;
	}
}
