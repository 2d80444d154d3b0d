using System;
using System.Drawing;
using System.Text;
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
		Bitmap bmpRamka = new Bitmap("Graphics/ListaKursRamka.png");
		Random Rand = new Random();
		const int ILE_LINII = 10;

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
			dc.Dispose();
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

		/// <summary>
		/// After a new pick (bWsun) the shown description slides down out of the panel; once out
		/// of sight the picked lesson becomes f1.iIndex and the description slides back up to Y 0
		/// (bWysun).
		/// </summary>
		public void WsunWysunOpis(Form1 f1)
		{
			int krok = 40;
			if (bWsun)
			{
				pntOpisLekcji.Y += krok;
				if (pntOpisLekcji.Y >= f1.PanelOpisLek.Height)
				{
					f1.iIndex = f1.ListaKursu.SelectedIndex;
					bWsun = false;
					bWysun = true;
				}
			}
			else if (bWysun)
				pntOpisLekcji.Y = Math.Max(0, pntOpisLekcji.Y - krok);
		}

		/// <summary>
		/// Letters mode: makes ILE_LINII lines of the picked lesson's text anew, at random from the
		/// lesson's letters, as groups of 2 to 5 letters split by spaces, each line at most 45
		/// characters so that it fits the panel. The line after the last one is null.
		/// </summary>
		public void GenerujLekcje(Form1 f1)
		{
			string[] strLitery = f1.stringi.strLitery[f1.iWybranaLekcja];
			string[] strLinie = f1.stringi.strNowaLekcja[f1.iWybranaLekcja];
			int iLiter = 0;
			while (iLiter < strLitery.Length && strLitery[iLiter] != null) iLiter++;

			for (int iC = 0; iC < ILE_LINII; iC++)
			{
				StringBuilder sbLinia = new StringBuilder();
				while (true)
				{
					StringBuilder sbGrupa = new StringBuilder();
					int iDlugosc = 2 + Rand.Next(4);
					for (int i = 0; i < iDlugosc; i++)
						sbGrupa.Append(strLitery[Rand.Next(iLiter)]);
					if (sbLinia.Length + 1 + sbGrupa.Length > 45) break;
					if (sbLinia.Length > 0) sbLinia.Append(' ');
					sbLinia.Append(sbGrupa.ToString());
				}
				strLinie[iC] = sbLinia.ToString();
			}
			strLinie[ILE_LINII] = null;
		}
	}
}
