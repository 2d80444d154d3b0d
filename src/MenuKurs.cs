using System.Drawing;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
	public partial class MenuKurs
	{
		public OpisSprajta spriteRubaPchaOpis;
		public Point pntOpisLekcji;
		public Rectangle rectOpisLekcji;
		public bool bWsun = false;
		public bool bWysun = true;
		Bitmap bmpRamka = new Bitmap("graphics\\listakursramka.png");

		public MenuKurs(Form1 f1)
		{
		}
		public void DrawMenuKurs(Stringi stringi,Form1 f1)
		{
			WyswietlOpisLekcji(f1);
		}

		/// <summary>
		/// The description text scrolls with pntOpisLekcji.Y. Lesson rows are offset by one, so row
		/// iIndex+1 holds the text for list index iIndex.
		/// </summary>
		public void WyswietlOpisLekcji(Form1 f1)
		{
			Graphics dc = f1.CreateGraphics();
			dc.DrawImageUnscaled(bmpRamka,20,98);
			WsunWysunOpis(f1);
			// Charset 238 selects the Central European code page, so Polish letters render
			// correctly.
			Font fntOpis=new Font("Verdana",12,FontStyle.Regular,GraphicsUnit.Point,(byte)(238));
			Graphics dcL = f1.PanelOpisLek.GetDC();
			dcL.Clear(f1.varEkranLekcji.clrTlo);
			f1.PanelOpisLek.Draw(pntOpisLekcji.Y);

			if (f1.iIndex>=0)
			{
				// Up to 20 description lines. Null entries are skipped, so shorter lessons leave
				// gaps unpainted.
				for (int iC=0;iC<20;iC++)
				{
					if (f1.stringi.strLekcje[f1.iIndex+1][iC]!=null)
					{
					dcL.DrawString(f1.stringi.strLekcje[f1.iIndex+1][iC],fntOpis,Brushes.Gold,10,pntOpisLekcji.Y+10+iC*(f1.iFontSize+5));
					}
				}
			}
			f1.PanelOpisLek.DrawDC();
			fntOpis.Dispose();
		}
	}
}
