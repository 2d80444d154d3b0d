using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Double-buffered strip for score, multiplier and letter count.
	/// </summary>
	public class PanelGryStatystyki : System.Windows.Forms.UserControl
	{
		private Graphics Maindc;		// maindc
		private Graphics dc;
		public ImageAttributes iaOgolny;
		public ColorMatrix cmOgolny;
		public int iIndex;				// index przy dodawaniu uzytkownika
		public Bitmap bmp = null;
		Bitmap bmpRamka = null;
		public bool bCreated=false;

		public PanelGryStatystyki()
		{
			InitializeComponent();
			LoadBitmap();
			cmOgolny = new ColorMatrix();
			iaOgolny = new ImageAttributes();
			cmOgolny.Matrix33=0.3f;
			iaOgolny.SetColorMatrix(cmOgolny,ColorMatrixFlag.Default,ColorAdjustType.Bitmap);
			iaOgolny.SetGamma(1.0f,ColorAdjustType.Bitmap);
			dc=Graphics.FromImage(bmp);
			
			
		}

		public void LoadBitmap()
		{		// Resetuje tlo grafiki, wskazuje zawsze to samo tlo, ktore jest rezultatem wyboru 
				// w menuglownym
			bmp = new Bitmap("Graphics/podpowiedz.jpg");
			bmpRamka = new Bitmap("Graphics/statystykigry.png");
			// White pixels of the background become transparent, so only the frame and text show.
			bmp.MakeTransparent(Color.White);
		}

		public void Draw(Form1 f1)
		{
			if (!(bCreated))
			{
				Maindc = CreateGraphics();
				bCreated=true;
				// On the first call only the screen Graphics is created and the frame is skipped,
				// so the first stats frame has no frame image.
				return;
			}
			dc.DrawImageUnscaled(bmpRamka,ClientRectangle);
		}

		public Graphics GetDC()
		{
			return dc;					// Podaj bitmape
		}

		public void DrawDC()
		{	// Wystaw bitmape, blend, potem zupelnie nowa bitmapa, 
			// The 8,5 offset places the buffer inside the control's border.
			Maindc.DrawImageUnscaled(bmp,8,5);			// i MaingDC ta nowa bitmape z posrebrzanymi sprajtami
		}
		
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>

		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(Maindc != null)
					Maindc.Dispose();
				dc.Dispose();
				bmp.Dispose();
				bmpRamka.Dispose();
				iaOgolny.Dispose();
			}
			base.Dispose( disposing );
		}
		
		
		private void InitializeComponent()
		{
			// 
			// PanelGryStatystyki
			// 
			this.Name = "PanelGryStatystyki";
			this.Size = new System.Drawing.Size(688, 72);
		}
		#endregion
	}
}
