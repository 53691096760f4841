/*
 * Stores a message box's caption, text and two gradient colors in plain properties. ShowDialog
 * displays the caption and text in a modal standard Windows Forms message box with an OK button
 * and the Hand icon.
 */
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
namespace Devart.SytaTor.Trial
{
	public class TrialMessageBox : MessageBoxInterface
	{
		private string msgBoxCaption;
		private Color msgBoxGradientBegin;
		private Color msgBoxGradientEnd;
		private string msgBoxText;
		public string MessageBoxCaption
		{
			get
			{
				return msgBoxCaption;
			}
			set
			{
				msgBoxCaption = value;
			}
		}
		public Color MessageBoxGradientBegin
		{
			get
			{
				return msgBoxGradientBegin;
			}
			set
			{
				msgBoxGradientBegin = value;
			}
		}
		public Color MessageBoxGradientEnd
		{
			get
			{
				return msgBoxGradientEnd;
			}
			set
			{
				msgBoxGradientEnd = value;
			}
		}
		public string MessageBoxText
		{
			get
			{
				return msgBoxText;
			}
			set
			{
				msgBoxText = value;
			}
		}
		public void ShowDialog()
		{
			// Blocks until the user dismisses the box.
			MessageBox.Show(MessageBoxText, MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}
}
