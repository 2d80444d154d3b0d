using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Summary description for PulseText.
	/// </summary>
	public class PulseText : System.Windows.Forms.UserControl
	{
		private System.Drawing.Graphics Maindc;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		public string strText;
		public Color clrDown, clrUp, clrNow;
		public int iOkres;

		public PulseText()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			clrUp = Color.FromArgb (255, 255, 255);
			clrDown = Color.FromArgb (20, 139, 255);
			iOkres = 0;
			strText = "Pulsujący Text";
			// This Graphics is taken once, at the size the control has now, and is used by every
			// tick after.
			Maindc = this.CreateGraphics ();
			timer1.Start();

		}

	
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// iOkres climbs by 5 to 250, then jumps to -255 and climbs back, so Math.Abs gives a
			// triangle wave of 255 down to 0 and back up to 250.
			if (iOkres < 250)
				iOkres += 5;
			else
				iOkres = -255;

			int iWspHor = Math.Abs ( iOkres);
			// Each channel moves from clrDown toward clrUp in proportion to |iOkres|/255; for red,
			// 250 * (255 - 20) / 255 = 230, giving 20 + 230 = 250.
			int r = iWspHor * (clrUp.R - clrDown.R) / 255;
			int g = iWspHor * (clrUp.G - clrDown.G) / 255;
			int b = iWspHor * (clrUp.B - clrDown.B) / 255;

			clrNow = Color.FromArgb (clrDown.R + r, clrDown.G + g, clrDown.B + b);
			// Text is drawn straight onto the control with no clear, so each frame paints over the
			// last one; it is lost on the next repaint.
			SolidBrush br = new SolidBrush (clrNow);
			Maindc.DrawString (strText, this.Font, br, 0, 0);
			br.Dispose ();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				Maindc.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
			this.timer1 = new System.Windows.Forms.Timer (this.components);
			this.timer1.Tick += new System.EventHandler (this.timer1_Tick);
			// 
			// PulseText
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "PulseText";
			this.Size = new System.Drawing.Size (192, 24);
		}
		#endregion
	}
}
