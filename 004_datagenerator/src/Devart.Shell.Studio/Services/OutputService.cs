using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Devart.Shell.Studio
{
	public class OutputService : IOutputService
	{
		private const string Indent = "    ";

		private readonly Dictionary<string, Pane> panes = new Dictionary<string, Pane>(StringComparer.OrdinalIgnoreCase);

		public IWindow Window { get; set; }

		public event EventHandler<EventArgs<string>> TextAdded;

		public string GetText(string paneName)
		{
			lock (panes)
			{
				Pane pane;
				return panes.TryGetValue(paneName, out pane) ? pane.Text.ToString() : string.Empty;
			}
		}

		public bool GetScroll(string paneName)
		{
			lock (panes)
			{
				Pane pane;
				return !panes.TryGetValue(paneName, out pane) || pane.Scroll;
			}
		}

		public void OutputString(string paneName, string text, bool showTime = false)
		{
			lock (panes)
			{
				AppendLine(GetPane(paneName), text, showTime);
			}
			OnTextAdded(paneName);
		}

		public void BeginGroup(string paneName, string text, bool showTime)
		{
			lock (panes)
			{
				Pane pane = GetPane(paneName);
				AppendLine(pane, text, showTime);
				pane.Level++;
			}
			OnTextAdded(paneName);
		}

		public void EndGroup(string paneName, string text, bool showTime)
		{
			bool added;
			lock (panes)
			{
				Pane pane = GetPane(paneName);
				if (pane.Level > 0)
				{
					pane.Level--;
				}
				added = !string.IsNullOrEmpty(text);
				if (added)
				{
					AppendLine(pane, text, showTime);
				}
			}
			if (added)
			{
				OnTextAdded(paneName);
			}
		}

		public void SetScroll(string paneName, bool scroll)
		{
			lock (panes)
			{
				GetPane(paneName).Scroll = scroll;
			}
		}

		public void Load()
		{
		}

		public void Unload()
		{
			lock (panes)
			{
				panes.Clear();
			}
		}

		private Pane GetPane(string paneName)
		{
			if (paneName == null)
			{
				throw new ArgumentNullException(nameof(paneName));
			}
			Pane pane;
			if (!panes.TryGetValue(paneName, out pane))
			{
				pane = new Pane();
				panes.Add(paneName, pane);
			}
			return pane;
		}

		private static void AppendLine(Pane pane, string text, bool showTime)
		{
			for (int i = 0; i < pane.Level; i++)
			{
				pane.Text.Append(Indent);
			}
			if (showTime)
			{
				pane.Text.Append(DateTime.Now.ToString("T", CultureInfo.CurrentCulture)).Append(' ');
			}
			pane.Text.AppendLine(text);
		}

		private void OnTextAdded(string paneName)
		{
			EventHandler<EventArgs<string>> handler = TextAdded;
			if (handler != null)
			{
				handler(this, new EventArgs<string>(paneName));
			}
		}

		private sealed class Pane
		{
			public readonly StringBuilder Text = new StringBuilder();

			public int Level;

			public bool Scroll = true;
		}
	}
}
