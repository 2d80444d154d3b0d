using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Off-screen canvas for the game. Callers draw into GetDC's bitmap, then DrawDC copies it to
	/// the screen.
	/// </summary>
	public class PanelGry : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		
		private Graphics Maindc;	// maindc
		private Graphics dc;
		
		public Bitmap bmp = null;
		
		public bool bCreated=false;	

		public PanelGry()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor,true);
			InitializeComponent();
			LoadBitmap();
			
			dc=Graphics.FromImage(bmp);
		}

		public void LoadBitmap()
		{		// Resetuje tlo grafiki, wskazuje zawsze to samo tlo, ktore jest rezultatem wyboru 
				// w menuglownym
			bmp = new Bitmap("Graphics/podpowiedz.jpg");
			bmp.MakeTransparent(Color.White);
		}

		/// <summary>
		/// Draw must run before DrawDC, because the screen Graphics is created lazily here once the
		/// handle exists.
		/// </summary>
		public void Draw()
		{
			if (!(bCreated))
			{
				Maindc = CreateGraphics();
				bCreated=true;
			}
		
		}

		public Graphics GetDC()
		{
			return dc;					// Podaj bitmape
		}

		public void DrawDC()
		{	// Wystaw bitmape, blend, potem zupelnie nowa bitmapa, 
			// The bitmap keeps its own size no matter how big the control is.
			Maindc.DrawImageUnscaled(bmp,0,0);			// i MaingDC ta nowa bitmape z posrebrzanymi sprajtami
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
				if(components != null)
				{
					components.Dispose();
				}
				if(Maindc != null)
					Maindc.Dispose();
				dc.Dispose();
				bmp.Dispose();
			}
			base.Dispose( disposing );
		}
		
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
