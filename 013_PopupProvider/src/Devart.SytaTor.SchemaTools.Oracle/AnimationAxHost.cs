/*
 * Hosts an ActiveX control created from the class id passed to the AxHost base. Open, Close, Play
 * and Stop are forwarded to the IAnimation interface, which is taken from the control when the
 * host attaches its interfaces.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Devart.SytaTor.Wizards.Export;

namespace Devart.SytaTor.SchemaTools.Oracle
{
	internal class AnimationAxHost : AxHost
	{
		private IAnimation animation;

		public AnimationAxHost()
			: base("b09de715-87c1-11d1-8be3-0000f8754da1")
		{
		}

		[DispId(-515)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ComAliasName("System.Int32")]
		[Browsable(false)]
		public virtual int hWnd
		{
			get
			{
				if (animation == null)
				{
					throw new InvalidActiveXStateException("hWnd", ActiveXInvokeKind.PropertyGet);
				}
				return animation.hWnd;
			}
		}

		private bool AutoPlay
		{
			get => animation.AutoPlay;
			set => animation.AutoPlay = value;
		}

		/// <summary>
		/// Any failure in GetOcx or the cast is swallowed and animation stays null, so reading hWnd
		/// then throws InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				animation = (IAnimation)GetOcx();
			}
			catch (Exception)
			{
			}
		}

		public void Open(ref string fileName)
		{
			animation.Open(fileName);
		}

		public void Close()
		{
			animation.Close();
		}

		public void Play(ref object repeat, ref object start, ref object end)
		{
			animation.Play(repeat, start, end);
		}

		public void Stop()
		{
			animation.Stop();
		}
	}
}
