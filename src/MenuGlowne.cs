/*
 * Draws the main menu panel after deriving menu state from the form's buttons. DrawMenuGlowne
 * first runs UstawSpritey, which reads each button's iStan and records which one is highlighted or
 * pressed. It then clears the panel's buffer to the lesson background colour and pushes the buffer
 * to the screen.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
	public class MenuGlowne
	{
		public OpisSprajta spritePomoc;
		public OpisSprajta spriteGra;
		public OpisSprajta spriteKurs;
		public OpisSprajta spriteRejestr;
		public OpisSprajta spriteLogowanie;
		public OpisSprajta spriteWyjscie;
		public int iPozycjaKurs=0;
		public int iPozycjaGra=0;
		public int iPozycjaRejestr=0;
		public int iPozycjaLogowanie=0;
		public int iPozycjaPomoc=0;
		public int iPozycjaWyjscie=0;
		public int iAktualnySprite=0;

		public MenuGlowne(Form1 f1)
		{
		}
		
		public void DrawMenuGlowne(Stringi stringi,Form1 f1)
		{
			UstawSpritey(f1);

			Graphics dc = f1.PanelMenuGlowne.GetDC();
			// czyszczenie hdc (bufora pamieci)
			dc.Clear(f1.varEkranLekcji.clrTlo);
			
			f1.PanelMenuGlowne.Draw();
			f1.PanelMenuGlowne.DrawDC();
		
		}

		/// <summary>
		/// The checks run in a fixed order, so if several buttons have iStan 2 or more, the last
		/// one checked (the one tied to iPozycjaWyjscie) sets iAktualnySprite. If none is active,
		/// iAktualnySprite keeps its old value. An active button's position jumps to 300. An
		/// inactive one drops to 0 only when it is above 20, so values from 1 to 20 are kept.
		/// </summary>
		public void UstawSpritey(Form1 f1)
		{
			if (f1.Pomoc.iStan>=2) 
			{
				iAktualnySprite=5;
				if (iPozycjaPomoc<300)
				{
					iPozycjaPomoc=300;
				}
			}
			else if (iPozycjaPomoc>20)
			{
				iPozycjaPomoc=0;
			}

			if (f1.MenuGry.iStan>=2) 
			{
				iAktualnySprite=2;
				if (iPozycjaGra<300)
				{
					iPozycjaGra=300;
				}
			}
			else if (iPozycjaGra>20)
			{
				iPozycjaGra=0;
			}

			if (f1.MenuKurs.iStan>=2) 
			{
				iAktualnySprite=1;
				if (iPozycjaKurs<300)
				{
					iPozycjaKurs=300;
				}
			}
			else if (iPozycjaKurs>20)
			{
				iPozycjaKurs=0;
			}

			if (f1.Logowanie.iStan>=2) 
			{
				iAktualnySprite=4;
				if (iPozycjaLogowanie<300)
				{
					iPozycjaLogowanie=300;
				}
			}
			else if (iPozycjaLogowanie>20)
			{
				iPozycjaLogowanie=0;
			}

			if (f1.RejestrWynikow.iStan>=2) 
			{
				iAktualnySprite=3;
				if (iPozycjaRejestr<300)
				{
					iPozycjaRejestr=300;
				}
			}
			else if (iPozycjaRejestr>20)
			{
				iPozycjaRejestr=0;
			}

			if (f1.MenuGlowne.iStan>=2) 
			{
				iAktualnySprite=6;
				if (iPozycjaWyjscie<300)
				{
					iPozycjaWyjscie=300;
				}
			}
			else if (iPozycjaWyjscie>20)
			{
				iPozycjaWyjscie=0;
			}
		}
	}
}
