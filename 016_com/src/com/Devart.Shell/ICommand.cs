using System.Drawing;

namespace Devart.Shell
{
	public interface ICommand
	{
		string Name
		{
			get;
		}

		string Group
		{
			get;
		}

		string Text
		{
			get;
		}

		string ToolTip
		{
			get;
		}

		int ImageId
		{
			get;
		}

		Image Image
		{
			get;
		}

		bool Enabled
		{
			get;
			set;
		}

		bool Visible
		{
			get;
			set;
		}

		bool Checked
		{
			get;
			set;
		}
	}
}
