/*
 * Paints a frame image into an offscreen bitmap at a horizontal position the caller gives, and
 * copies that bitmap to the control on request. Draw gets the control's Graphics on its first call
 * and draws only on later calls. GetDC exposes the offscreen surface for other drawing, and DrawDC
 * shows the result unscaled at the top-left. Three further images are loaded alongside the backing
 * bitmap, and Dispose frees them all.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
	{
	public class PanelLekcjiWpisanyTekst : UserControl
		{
		private System.ComponentModel.IContainer components;
		Graphics Maindc;
		Graphics dc;
		
		Bitmap bmp = null;
		Bitmap bmpLogoAktywni = null;
		Bitmap bmpLogoObtevan = null;
		Bitmap bmpWpisane = null;
		
		public bool bCreated = false;
		public float fOkres = 0.1f;
		
		
		public System.Drawing.Imaging.ImageAttributes iaGora;
		public System.Drawing.Imaging.ImageAttributes iaDol;
		public System.Drawing.Imaging.ImageAttributes iaRamka;
		
		public System.Drawing.Imaging.ColorMatrix cmDefault;
		public System.Drawing.Imaging.ColorMatrix cm2Default;
		public System.Drawing.Imaging.ColorMatrix cmRamka;
		
		
		public PanelLekcjiWpisanyTekst()
			{
			InitializeComponent();
			LoadBitmap();
			dc=Graphics.FromImage(bmp);
			
			cmDefault = new System.Drawing.Imaging.ColorMatrix();
			cm2Default = new System.Drawing.Imaging.ColorMatrix();
			iaDol = new System.Drawing.Imaging.ImageAttributes();
			iaGora = new System.Drawing.Imaging.ImageAttributes();
			
			cmRamka = new System.Drawing.Imaging.ColorMatrix();
			// iaRamka gets a matrix with alpha 1 and a gamma of 1, so images drawn with it keep
			// their own colours and opacity.
			iaRamka = new System.Drawing.Imaging.ImageAttributes();
			cmRamka.Matrix33 = 1.0F;		// alpha = 1
			iaRamka.SetColorMatrix(cmRamka,
                System.Drawing.Imaging.ColorMatrixFlag.Default, 
                System.Drawing.Imaging.ColorAdjustType.Bitmap);
			iaRamka.SetGamma(1.0f, 
                System.Drawing.Imaging.ColorAdjustType.Bitmap);
			}
		
		public void LoadBitmap()
			{
			bmp = new Bitmap("Graphics/podpowiedz.jpg");
			bmpLogoObtevan = new Bitmap("Graphics/Logoobtevan.png");
			bmpLogoAktywni = new Bitmap("Graphics/Logoaktywni.gif");
			bmpWpisane = new Bitmap("Graphics/ramka2.png");
			bmp.MakeTransparent(Color.White);
			}
		
		public void Draw(int iX)
			{
			if(!bCreated)
				{
				Maindc = CreateGraphics();
				bCreated = true;
				// The first call only creates Maindc and returns, so the frame first appears on
				// the second call.
				return;
				}
			// The frame is drawn 6 pixels left of iX; for example, iX 20 puts its left edge at x
			// 14.
			dc.DrawImageUnscaled(bmpWpisane,iX-6,0);
			
			}
		
		public Graphics GetDC()
			{
			return dc;
			}
		
		public void DrawDC()
			{
			Maindc.DrawImageUnscaled(bmp,0,0);	
			}
		
		
		protected override void Dispose( bool disposing )
			{
			bCreated = false;
			if( disposing )
				{
				if(components != null)
					{
					components.Dispose();
					}
				if(Maindc != null)
					Maindc.Dispose();
				// dc draws on bmp, so it is released before the bitmap.
				dc.Dispose();
				bmp.Dispose();
				bmpLogoObtevan.Dispose();
				bmpLogoAktywni.Dispose();
				bmpWpisane.Dispose();
				iaGora.Dispose();
				iaDol.Dispose();
				iaRamka.Dispose();
				}
			base.Dispose( disposing );
			}
		
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.Name = "PanelLekcjiWpisanyTekst";
			}
		}
	}
