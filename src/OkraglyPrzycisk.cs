/*
 * Draws a menu button that pulses between its normal and lit image while the mouse is over it.
 * Mouse handlers move iStan through 1 (idle), 2 (hovered) and 3 (pressed). Entering starts a 100
 * ms timer whose ticks call Draw, and leaving resets the state and stops the timer. Draw renders
 * into an off-screen bitmap and copies it to the control, so nothing shows until the images load
 * when the control first becomes visible.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Menu button that cross-fades between its normal and lit image while hovered. Images come
	/// from Graphics/&lt;Name&gt;.png and &lt;Name&gt;L.png.
	/// </summary>
	public class OkraglyPrzycisk : System.Windows.Forms.UserControl
	{
		private Timer timer;
		private Graphics Maindc;
		private Graphics dc; // graphics context
		private Rectangle rectClip,rectRozmiar;
		/// <summary>
		/// bmpDC is the off-screen buffer, and its size comes from the loaded file, not from the
		/// control.
		/// </summary>
		private Bitmap jpgPrzycisk = null,jpgPrzyciskL = null,bmpDC; // double bufor
		private bool bInitialized = false,bDown=false,bCreated=false;
		public ImageAttributes iaGora,iaDol;
		public ColorMatrix cmDefault,cm2Default;
		public float fOkres = 0.1f;
		public int iStan = 1;				// 0 normalny 1 nieaktywny, 2 highlight, 3 klikniety
		private System.ComponentModel.Container components = null;
		
		public OkraglyPrzycisk()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			InitializeComponent();
			timer = new Timer();
			timer.Tick += new EventHandler(TimerOnTick);
			timer.Interval=100;
			cmDefault = new ColorMatrix();
			cm2Default = new ColorMatrix();
			iaDol = new ImageAttributes();
			iaGora = new ImageAttributes();
			bmpDC = new Bitmap("Graphics/ustawienia.png");
			dc = Graphics.FromImage(bmpDC);
		}

		public void LoadBitmap()
		{		
			// Any load failure is swallowed and leaves bInitialized false, so Draw paints nothing.
			// If only the first image loaded, it stays held until Dispose.
			try
			{
				string strFName=Name; // Twoja nazwa=Name, Napis na przycisku=Text
				jpgPrzycisk = new Bitmap("Graphics/"+strFName+".png");
				jpgPrzyciskL = new Bitmap("Graphics/"+strFName+"L.png");
				bInitialized = true;
			}
			catch
			{}
		}

		protected virtual void TimerOnTick (object obj, EventArgs e)
		{		// ^ przeladuj klase
			Draw();
		}

		private void OkraglyPrzycisk_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{		// Clip, obszar w eventargs charakteryzuje paint
			rectClip=e.ClipRectangle;
			Draw();
		}

		public void Draw()
		{
			if (bInitialized)
			{
				if (!bCreated)
				{
					Maindc=CreateGraphics();
					bCreated=true;
				}
				rectRozmiar = new Rectangle();
				rectRozmiar.X=0;
				rectRozmiar.Y=0;
				rectRozmiar.Height=Size.Height;
				rectRozmiar.Width=Size.Width;
				
				if (bDown)
				{
					rectRozmiar.Y=rectRozmiar.Y+1;
				} else
				{
					rectRozmiar.Y=rectRozmiar.Y+0;
				}
				// The phase climbs by 0.2 per call and wraps from 2 to 0. At 100 ms per tick, one
				// cycle takes 11 ticks, about 1.1 s.
				if (fOkres<2.0f)
				{
				fOkres=Math.Min(fOkres+0.2f,2.0f);
				} else 
				{
					fOkres=0;
				}

				// Matrix33 scales alpha: the lit image's opacity is |1 - phase| and the normal
				// image gets the rest. For example, MouseEnter sets the phase to 1 and the first
				// tick makes it 1.2, giving lit 0.2 and normal 0.8. At phase 2 or 0 the lit image
				// is fully opaque.
				float fOkresAdd = Math.Abs(1.0f-fOkres);
				cmDefault.Matrix33=fOkresAdd;
				cm2Default.Matrix33=1.0f-fOkresAdd;
				iaGora.SetColorMatrix(cmDefault,ColorMatrixFlag.Default,ColorAdjustType.Bitmap);
				iaDol.SetColorMatrix(cm2Default,ColorMatrixFlag.Default,ColorAdjustType.Bitmap);
				Rectangle rectBR = new Rectangle(rectRozmiar.Left+1,rectRozmiar.Top+1,rectRozmiar.Width,rectRozmiar.Height);
				switch (iStan)
				{
					case 0:	
					case 1: dc.DrawImage(jpgPrzycisk,rectRozmiar); break;
					case 2: 
						// Both images are sampled over the lit image's width and height.
						dc.DrawImage(jpgPrzycisk,rectRozmiar,0,0,jpgPrzyciskL.Width,jpgPrzyciskL.Height,GraphicsUnit.Pixel,iaDol);
						dc.DrawImage(jpgPrzyciskL,rectRozmiar,0,0,jpgPrzyciskL.Width,jpgPrzyciskL.Height,GraphicsUnit.Pixel,iaGora);
						break;
					// The pressed state draws one pixel right and down, and one more pixel down
					// while the button is held, so it looks pushed in.
					case 3: 
						dc.DrawImage(jpgPrzycisk,rectBR,0,0,jpgPrzyciskL.Width,jpgPrzyciskL.Height,GraphicsUnit.Pixel,iaDol);
						dc.DrawImage(jpgPrzyciskL,rectBR,0,0,jpgPrzyciskL.Width,jpgPrzyciskL.Height,GraphicsUnit.Pixel,iaGora);
						break;
				}							
				Maindc.DrawImage(bmpDC,0,0);
			}
		}		
		
		private void OkraglyPrzycisk_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (iStan==1)
			{
			iStan=2;
			}
		}

		private void OkraglyPrzycisk_MouseLeave(object sender, System.EventArgs e)
		{
			if (iStan==2 || iStan==3)
			{
			iStan=1;
			this.Refresh();
			}
			timer.Stop();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				timer.Dispose();
				// Maindc and the images are null-checked because they exist only after the first
				// Draw and a successful LoadBitmap.
				if (Maindc != null) Maindc.Dispose();
				dc.Dispose();
				bmpDC.Dispose();
				if (jpgPrzycisk != null) jpgPrzycisk.Dispose();
				if (jpgPrzyciskL != null) jpgPrzyciskL.Dispose();
				iaGora.Dispose();
				iaDol.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			// 
			// OkraglyPrzycisk
			// 
			this.Name = "OkraglyPrzycisk";
			this.Size = new System.Drawing.Size(160, 32);
			this.VisibleChanged += new System.EventHandler(this.OkraglyPrzycisk_VisibleChanged);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OkraglyPrzycisk_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OkraglyPrzycisk_Paint);
			this.MouseEnter += new System.EventHandler(this.OkraglyPrzycisk_MouseEnter);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OkraglyPrzycisk_MouseMove);
			this.MouseLeave += new System.EventHandler(this.OkraglyPrzycisk_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OkraglyPrzycisk_MouseDown);

		}
		
		private void OkraglyPrzycisk_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bDown=true;
			if (iStan==2) 
			{
				iStan=3;
			}
		}

		/// <summary>
		/// A release turns state 3 back to 2 but turns 2 into 3.
		/// </summary>
		private void OkraglyPrzycisk_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bDown=false;
			if (iStan==3) 
			{
				iStan=2;
			}
			else if (iStan==2) 
			{
				iStan=3;
			}
		}

		private void OkraglyPrzycisk_MouseEnter(object sender, System.EventArgs e)
		{
			timer.Start();
			fOkres=1;
		}

		private void OkraglyPrzycisk_VisibleChanged(object sender, System.EventArgs e)
		{
			if (Visible && !bInitialized)
			{
				LoadBitmap();
				this.Refresh();
			}
		}
	}
}
