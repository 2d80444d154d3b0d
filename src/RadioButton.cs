/*
 * Draws a radio-style item with a caption, redrawn every 100 ms by a timer. Each Draw clears an
 * offscreen bitmap and paints onto it either the inactive image or, when bAktive is set, two
 * images cross-faded by alpha matrices. It then adds strText and copies the result to the control.
 * The screen Graphics is created on the first Draw, while the constructor must run LoadBitmap
 * before it creates dc.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Summary description for RadioButton.
	/// </summary>
	public class RadioButton : System.Windows.Forms.UserControl
	{ 
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		public Bitmap bmp = null;
		private Bitmap bmpPulseDown = null;
		private Bitmap bmpPulseUp = null;
		private Bitmap bmpNieaktywne = null;
		private System.Drawing.Graphics Maindc;
		private System.Drawing.Graphics dc;
		/// <summary>
		/// Phase of the pulse. Draw steps it by 0.2 and sets it back to 0.2 once it reaches 1.8.
		/// </summary>
		public float fOkres = 0.1f;
		public ImageAttributes iaGora, iaDol;
		public ColorMatrix cmDefault, cm2Default;
		public string strText;
		public bool bCreated = false, bAktive = false;
		
		public Brush brush = Brushes.Gold;
		private Font fntFont = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(238)));

		public RadioButton()
		{
			InitializeComponent();

			timer1.Start ();
			timer1.Interval = 100;
			LoadBitmap ();

			cmDefault = new ColorMatrix ();
			cm2Default = new ColorMatrix ();
			iaDol = new ImageAttributes ();
			iaGora = new ImageAttributes ();

			// Must follow LoadBitmap, since bmp is null until then. Every Draw paints into bmp
			// through dc.
			dc = Graphics.FromImage (bmp);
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
				// Maindc exists only once Draw has run.
				if(Maindc != null)
					Maindc.Dispose();
				dc.Dispose();
				bmp.Dispose();
				bmpPulseDown.Dispose();
				bmpPulseUp.Dispose();
				bmpNieaktywne.Dispose();
				fntFont.Dispose();
				iaGora.Dispose();
				iaDol.Dispose();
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
			// RadioButton
			// 
			this.Name = "RadioButton";
			this.Size = new System.Drawing.Size (150, 32);
			this.VisibleChanged += new System.EventHandler (this.RadioButton_VisibleChanged);

		}
		#endregion

		public void LoadBitmap ()
		{
			bmp = new Bitmap("Graphics/ustawienia.png");
			bmpPulseDown = new Bitmap("Graphics/RadioAL.png");
			bmpPulseUp = new Bitmap("Graphics/RadioA.png");
			bmpNieaktywne = new Bitmap("Graphics/RadioN.png");
			// White pixels in all four images become transparent.
			bmp.MakeTransparent(Color.White);
			bmpPulseDown.MakeTransparent(Color.White);
			bmpPulseUp.MakeTransparent(Color.White);
			bmpNieaktywne.MakeTransparent(Color.White);
		}



		private void RadioButton_VisibleChanged(object sender, System.EventArgs e)
		{
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			Draw();
		}

		public void Draw ()
		{
			if (!bCreated)
			{
				Maindc = this.CreateGraphics ();
				bCreated = true;
			}
			dc.Clear(Color.FromArgb(0, 137, 202));
			Rectangle rec =  new Rectangle (0,0,20,20);
			if (fOkres < 1.8f)
				fOkres += 0.2f;
			else
				fOkres = 0.2f;

			// Distance of the phase from 1.0: a phase of 0.2 gives 0.8, 1.0 gives 0 and 1.8 gives
			// 0.8, so the weight falls and then rises again.
			float fOkresP =  Math.Abs (1.0f - fOkres) ;

			// Matrix33 scales alpha, so the up image gets weight fOkresP and the down image gets
			// the rest. With fOkresP at 0.8 they draw at 80% and 20%.
			cmDefault.Matrix33 = fOkresP;
			cm2Default.Matrix33 = 1.0f - fOkresP;

			//skalowanie
			iaGora.SetColorMatrix(cmDefault, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			iaDol.SetColorMatrix(cm2Default, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);


			iaGora.SetGamma(1.0f, ColorAdjustType.Bitmap);
			iaDol.SetGamma(1.0f, ColorAdjustType.Bitmap);

			if (bAktive)
			{
				dc.DrawImage (bmpPulseDown, rec, 0, 0, bmpPulseDown.Width, bmpPulseDown.Height, GraphicsUnit.Pixel, iaDol);
				dc.DrawImage (bmpPulseUp, rec, 0, 0, bmpPulseUp.Width, bmpPulseUp.Height, GraphicsUnit.Pixel, iaGora);
			}
			else
				dc.DrawImage (bmpNieaktywne, rec);


			// The caption starts 30 px from the left, clear of the 20x20 icon.
			dc.DrawString (strText, fntFont, brush, 30, 1);
			Maindc.DrawImageUnscaled (bmp, 0, 0);

		}
	}
}
