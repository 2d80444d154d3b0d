/*
 * Panel for choosing the game level and starting a game. Init must be called first, since Draw and
 * the button handlers go through the Form1 reference for colours, fonts, strings and game state.
 * Draw composes the faded background, a heading and the level number into bmpDC and copies it to
 * the control. The up and down buttons change iLevel and redraw, and the start button hides the
 * panel and resets the game state.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Summary description for UstawieniaGry.
	/// </summary>
	public class UstawieniaGry : System.Windows.Forms.UserControl
	{
		private System.Drawing.Graphics Maindc, dc;
		private System.Drawing.Bitmap bmp = new Bitmap ("Graphics/okienkoopis.png"), bmpDC = new Bitmap ("Graphics/okienkoopis.png");
		private OkraglyPrzycisk LevelUp;
		private OkraglyPrzycisk LevelDown;
		private OkraglyPrzycisk Rozpocznij;

		private Form1 f1;
		private bool bCreated = false;

		private System.ComponentModel.Container components = null;

		public UstawieniaGry()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			bmpDC.MakeTransparent (Color.Black);
			dc = Graphics.FromImage (bmpDC);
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
				if(Maindc != null)
					Maindc.Dispose();
				dc.Dispose();
				bmp.Dispose();
				bmpDC.Dispose();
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
			this.LevelUp = new OkraglyPrzycisk();
			this.LevelDown = new OkraglyPrzycisk();
			this.Rozpocznij = new OkraglyPrzycisk();
			this.SuspendLayout();
			// 
			// LevelUp
			// 
			this.LevelUp.BackColor = System.Drawing.Color.Transparent;
			this.LevelUp.ForeColor = System.Drawing.Color.Transparent;
			this.LevelUp.Location = new System.Drawing.Point(64, 48);
			this.LevelUp.Name = "LevelUp";
			this.LevelUp.Size = new System.Drawing.Size(17, 17);
			this.LevelUp.TabIndex = 0;
			this.LevelUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LevelUp_MouseUp);
			// 
			// LevelDown
			// 
			this.LevelDown.BackColor = System.Drawing.Color.Transparent;
			this.LevelDown.ForeColor = System.Drawing.Color.Transparent;
			this.LevelDown.Location = new System.Drawing.Point(64, 72);
			this.LevelDown.Name = "LevelDown";
			this.LevelDown.Size = new System.Drawing.Size(17, 17);
			this.LevelDown.TabIndex = 1;
			this.LevelDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LevelDown_MouseUp);
			// 
			// Rozpocznij
			// 
			this.Rozpocznij.BackColor = System.Drawing.Color.Silver;
			this.Rozpocznij.ForeColor = System.Drawing.Color.Transparent;
			this.Rozpocznij.Location = new System.Drawing.Point(72, 128);
			this.Rozpocznij.Name = "Rozpocznij";
			this.Rozpocznij.Size = new System.Drawing.Size(120, 32);
			this.Rozpocznij.TabIndex = 2;
			this.Rozpocznij.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Rozpocznij_MouseUp);
			// 
			// UstawieniaGry
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.Rozpocznij,
																		  this.LevelDown,
																		  this.LevelUp});
			this.Name = "UstawieniaGry";
			this.Size = new System.Drawing.Size(256, 176);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.UstawieniaGry_Paint);
			this.ResumeLayout(false);

		}
		#endregion
		private void Rozpocznij_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Visible = false;
			f1.varGame.bUpadek = false;
			f1.varGame.iPunkty = 0;
			f1.varGame.iKolejnyWyraz = 0;
			// iLevel runs from 5 to 50, so the multiplier runs from 1 to 46; level 5 gives 1.
			f1.varGame.iMnoznik = f1.varGame.iLevel - 4;
			f1.varGame.iLiterki = 0;

			// Sets the letter position for every game word slot to (2990, 2990).
			for (int i = 0; i < f1.stringi.ILE_SLOWEK; i++)
			{
				f1.varGame.pntLitera [i].X = 2990;
				f1.varGame.pntLitera [i].Y = 2990;
				
			}
			
		}

		private void LevelDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Lower bound 5, shown as level 1.
			if (f1.varGame.iLevel > 5)
				f1.varGame.iLevel --;
			Draw();
		}

		private void LevelUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Upper bound 50, shown as level 46.
			if (f1.varGame.iLevel < 50)
				f1.varGame.iLevel ++;
			Draw ();
		}

		public void Init (Form1 f)
		{
			this.f1 = f;
			this.Draw();
		}

		public void Draw ()
		{
			if (!bCreated)
			{
				Maindc = this.CreateGraphics ();
				bCreated = true;
			}
			dc.Clear (f1.varEkranLekcji.clrTlo);
			ColorMatrix cm = new ColorMatrix();
			ImageAttributes ia = new ImageAttributes();

			// Matrix33 scales alpha, so the background image is drawn at 30% opacity over clrTlo.
			cm.Matrix33 = 0.3f;

			//skalowanie
			ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			
			ia.SetGamma(1.0f, ColorAdjustType.Bitmap);
			dc.DrawImage (bmp, this.ClientRectangle, 0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel, ia);

			dc.DrawString (f1.stringi.strPodpowiedzi[34], f1.varGame.fnt12, Brushes.Gold, 50, 10);
			// The shown value is iLevel minus 4, so an internal 5 displays as 1.
			dc.DrawString ((f1.varGame.iLevel - 4).ToString(), f1.varGame.fnt15, Brushes.Gold, 130, 55);

			Maindc.DrawImageUnscaled (bmpDC, 0, 0);
			ia.Dispose();
		}

		/// <summary>
		/// Every paint redraws through Draw, which draws with the Maindc created once by
		/// CreateGraphics rather than with e.Graphics.
		/// </summary>
		private void UstawieniaGry_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Draw();
		}
	}
}
