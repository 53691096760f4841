using Devart.Shell.LanguageService;

namespace Devart.Shell.Studio
{
	public class TextCompareService : ITextCompareService
	{
		public ITextCompareControl CreateControl(ILanguageService languageService)
		{
			return new TextCompareControl();
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}
	}
}
