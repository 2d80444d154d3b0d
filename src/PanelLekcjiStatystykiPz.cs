/*
 * Holds an offscreen bitmap loaded from an image file, with white made transparent, that callers
 * paint into through GetDC. Draw fetches the control's Graphics on its first call only, and DrawDC
 * then copies the bitmap to the control's top-left corner.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
	{
	public class PanelLekcjiStatystykiPz : UserControl
		{
		private System.ComponentModel.IContainer components;
		Graphics Maindc;
		Graphics dc;
		Bitmap bmp = null;
		public bool bCreated = false;
		
		
		public PanelLekcjiStatystykiPz()
			{
			InitializeComponent();
			LoadBitmap();
			dc=Graphics.FromImage(bmp);
			}
		
		public void LoadBitmap()
			{
			bmp = new Bitmap("Graphics/podpowiedz.jpg");
			bmp.MakeTransparent(Color.White);
			}
		
		public void Draw()
			{
			if(!bCreated)
				{
				Maindc = CreateGraphics();
				bCreated = true;
				}
			}
		
		public Graphics GetDC()
			{
			return dc;
			}
		
		public void DrawDC()
			{
			// Needs a prior Draw call, which is what sets Maindc.
			Maindc.DrawImage(bmp,0,0);	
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
				}
			base.Dispose( disposing );
			}
		
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.Name = "PanelLekcjiStatystykiPz";
			}
		}
	}
