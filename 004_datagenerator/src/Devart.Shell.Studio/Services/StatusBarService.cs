using System;

namespace Devart.Shell.Studio
{
	public class StatusBarService : IStatusBarService
	{
		public string Text { get; private set; } = string.Empty;

		public int Line { get; private set; }

		public int Column { get; private set; }

		public int Character { get; private set; }

		public event EventHandler Changed;

		public void SetText(string text)
		{
			Text = text ?? string.Empty;
			OnChanged();
		}

		public void SetLineColumnChar(int line, int column, int character)
		{
			Line = line;
			Column = column;
			Character = character;
			OnChanged();
		}

		public void Clear()
		{
			Text = string.Empty;
			Line = 0;
			Column = 0;
			Character = 0;
			OnChanged();
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}

		private void OnChanged()
		{
			EventHandler handler = Changed;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
	}
}
