/*
 * Keeps an offscreen bitmap, loaded from an image file with white made transparent, and two
 * CyfrowyPasek child controls that start hidden at the same spot. Callers paint into the bitmap
 * through GetDC, call Draw once to get the control's own Graphics, then call DrawDC to copy the
 * bitmap onto the control at its top-left corner. SetVisible shows or hides both child controls
 * together.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
	{
	public class PanelLekcjiStatystykiPo : UserControl
		{
		private System.ComponentModel.IContainer components;
		public CyfrowyPasek CyfrowyPasekSzybkosc;
		public CyfrowyPasek CyfrowyPasekTrafienia;
		Graphics Maindc;
		Graphics dc;
		public Bitmap bmp = null;
		public bool bCreated = false;
		public float fOkres = 0.1f;
		public bool bVisible = false;
		
		public PanelLekcjiStatystykiPo()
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
		
		/// <summary>
		/// Maindc is set only by Draw, so Draw must run before this.
		/// </summary>
		public void DrawDC()
			{
			Maindc.DrawImage(bmp,0,0);	
			}
		
		public void SetVisible(bool bVis)
			{
			bVisible = bVis;
			CyfrowyPasekSzybkosc.Visible = bVisible;
			CyfrowyPasekTrafienia.Visible = bVisible;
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
			this.CyfrowyPasekSzybkosc = new CyfrowyPasek();
			this.CyfrowyPasekTrafienia = new CyfrowyPasek();
			this.SuspendLayout();
			// 
			// CyfrowyPasekSzybkosc
			// 
			this.CyfrowyPasekSzybkosc.Location = new System.Drawing.Point(8, 8);
			this.CyfrowyPasekSzybkosc.Name = "CyfrowyPasekSzybkosc";
			this.CyfrowyPasekSzybkosc.Size = new System.Drawing.Size(72, 184);
			this.CyfrowyPasekSzybkosc.TabIndex = 0;
			this.CyfrowyPasekSzybkosc.Visible = false;
			// 
			// CyfrowyPasekTrafienia
			// 
			this.CyfrowyPasekTrafienia.Location = new System.Drawing.Point(8, 8);
			this.CyfrowyPasekTrafienia.Name = "CyfrowyPasekTrafienia";
			this.CyfrowyPasekTrafienia.Size = new System.Drawing.Size(72, 184);
			this.CyfrowyPasekTrafienia.TabIndex = 0;
			this.CyfrowyPasekTrafienia.Visible = false;
			// 
			// PanelLekcjiStatystykiPo
			// 
			this.Controls.Add(this.CyfrowyPasekTrafienia);
			this.Controls.Add(this.CyfrowyPasekSzybkosc);
			this.Name = "PanelLekcjiStatystykiPo";
			this.ResumeLayout(false);
			}
		}
	}
