/*
 * Paints a frame image and, at one position, a pulsing marker into an offscreen bitmap, then
 * copies that bitmap to the control on request. Each Draw call after the first advances a cycle
 * counter that sets the opacities of two overlaid pulse images, so repeated calls cross-fade
 * between them. iLicznik and fLicznik, which callers set, move the marker and can override the
 * fade. Draw must run once to create Maindc before DrawDC can show anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Pisanie_Bezwzrokowe
	{
	public class PanelLekcjiWprowadzTekst : UserControl
		{
		private System.ComponentModel.IContainer components;
		Graphics Maindc;
		Graphics dc;
		
		public System.Drawing.Imaging.ImageAttributes iaGora;
		public System.Drawing.Imaging.ImageAttributes iaDol;
		public System.Drawing.Imaging.ImageAttributes iaOgolny;
		public System.Drawing.Imaging.ImageAttributes iaRamka;
		
		public System.Drawing.Imaging.ColorMatrix cmDefault;
		public System.Drawing.Imaging.ColorMatrix cm2Default;
		public System.Drawing.Imaging.ColorMatrix cmOgolny;
		public System.Drawing.Imaging.ColorMatrix cmRamka;
		
		
		public Bitmap bmp = null;
		
		Bitmap bmpPulseDown = null;
		Bitmap bmpPulseUp = null;
		Bitmap bmpWprowadz = null;
		
		public int iLicznik = 0;
		public float fLicznik = 0.0f;
		private float fFontSize = 10.0f;
		public float fOkres = 0.1f;
		
		public bool bCreated = false;
		
		public PanelLekcjiWprowadzTekst()
			{
			// The transparent-background style has to be switched on before BackColor is set to
			// Transparent, which WinForms otherwise rejects.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			ForeColor = Color.Transparent;
			
			InitializeComponent();
			LoadBitmap();
			
			cmDefault = new System.Drawing.Imaging.ColorMatrix();
			cm2Default = new System.Drawing.Imaging.ColorMatrix();
			cmOgolny = new System.Drawing.Imaging.ColorMatrix();
			iaDol = new System.Drawing.Imaging.ImageAttributes();
			iaGora = new System.Drawing.Imaging.ImageAttributes();
			iaOgolny = new System.Drawing.Imaging.ImageAttributes();
			
			cmRamka = new System.Drawing.Imaging.ColorMatrix();
			iaRamka = new System.Drawing.Imaging.ImageAttributes();
			cmRamka.Matrix33 = 1.0F;		// alpha = 1
			iaRamka.SetColorMatrix(cmRamka,
				System.Drawing.Imaging.ColorMatrixFlag.Default, 
				System.Drawing.Imaging.ColorAdjustType.Bitmap);
			iaRamka.SetGamma(1.0f, 
				System.Drawing.Imaging.ColorAdjustType.Bitmap);
			// This is created after LoadBitmap, because LoadBitmap is what assigns bmp.
			dc=Graphics.FromImage(bmp);
			}
		
		public void LoadBitmap()
			{
			
			bmp = new Bitmap("Graphics/podpowiedz.jpg");
			bmpWprowadz = new Bitmap("Graphics/ramka1.png");
			bmpPulseDown = new Bitmap("Graphics/pulsedownblue.png");
			bmpPulseUp = new Bitmap("Graphics/pulseupblue.png");
			bmp.MakeTransparent(Color.White);
			bmpPulseUp.MakeTransparent(Color.White);
			bmpPulseDown.MakeTransparent(Color.White);
			}
		
		public void Draw(int iX)
			{
			if(!bCreated)
				{
				Maindc = CreateGraphics();
				bCreated = true;
				return;
				}
			
			dc.DrawImageUnscaled(bmpWprowadz,iX,0);
			
			if(iX == 5)
				{
				// The marker's x is 5 plus iLicznik times fFontSize, rounded to a short, plus 25;
				// iLicznik 3 gives 5+30+25 = 60, a 30x20 box at y 9.
				Rectangle rect = new Rectangle(Convert.ToInt16(5+iLicznik*fFontSize)+25,9,30,20);
				
				// fOkres climbs by 0.2 per call until it reaches about 1.8, then restarts at 0.2.
				if(fOkres<1.8f)
					{
					fOkres = fOkres +0.2f;
					}
				else 
					{
					fOkres = 0.2f;
					}
				
				// element is the distance of fOkres from 1, so it falls from 0.8 to 0 and rises
				// back as fOkres runs from 0.2 to 1.8; a fLicznik below 0.8 replaces it.
				float element = Math.Abs(1.0f-fOkres);
				if(fLicznik<0.8) element = fLicznik;
				// The up image gets alpha element and the down image gets 1 minus element, so
				// their opacities always add up to 1; at element 0 only the down image shows.
				cmDefault.Matrix33 = element;
				cm2Default.Matrix33 = 1- element;
				
				iaGora.SetColorMatrix(cmDefault,
					System.Drawing.Imaging.ColorMatrixFlag.Default, 
					System.Drawing.Imaging.ColorAdjustType.Bitmap);
				iaDol.SetColorMatrix(cm2Default,
					System.Drawing.Imaging.ColorMatrixFlag.Default, 
					System.Drawing.Imaging.ColorAdjustType.Bitmap);
				iaGora.SetGamma(1.0f, 
					System.Drawing.Imaging.ColorAdjustType.Bitmap);
				iaDol.SetGamma(1.0f, 
					System.Drawing.Imaging.ColorAdjustType.Bitmap);
				
				dc.DrawImage(bmpPulseDown,rect,0,0,
					bmpPulseDown.Width,
					bmpPulseDown.Height,
					GraphicsUnit.Pixel,iaDol);
				
				dc.DrawImage(bmpPulseUp,rect,0,0,
					bmpPulseUp.Width,
					bmpPulseUp.Height,
					GraphicsUnit.Pixel,iaGora);
					
				}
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
				dc.Dispose();
				bmp.Dispose();
				bmpWprowadz.Dispose();
				bmpPulseDown.Dispose();
				bmpPulseUp.Dispose();
				iaGora.Dispose();
				iaDol.Dispose();
				iaOgolny.Dispose();
				iaRamka.Dispose();
				}
			base.Dispose( disposing );
			}
		
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.Name = "PanelLekcjiWprTekst";
			}
		}
	}
