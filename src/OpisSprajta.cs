using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
	public partial class OpisSprajta
	{
		/// <summary>
		/// rect holds the source cells in the sheet. rectDestL holds per-instance destinations,
		/// used for clouds and letters.
		/// </summary>
		public Rectangle[] rect;
		public Rectangle[] rectDestL;
		public int iSzerokosc;
		public int iWysokosc;
		public float fAktualnaKlatka;
		public int iWszystkieKlatki;
		public Bitmap PowierzchniaIdzie;
		public int iPozycjaY;
		public int iOkres;
		/// <summary>
		/// The seed is the current millisecond mod 100, so it lies between -50 and 50 and gives at
		/// most 101 distinct sequences.
		/// </summary>
		public Random Rand = new Random(Convert.ToInt16(Math.IEEERemainder(DateTime.Now.Millisecond,100)));

		public OpisSprajta()
		{
		}
	
		public void Dispose()
		{
			PowierzchniaIdzie.Dispose();
		}

		/// <summary>
		/// Cuts the sheet into iWszystkieKlatki cells of iSzerokosc x iWysokosc lying side by side,
		/// and gives every drawn instance (up to 100 letters of a word, or the clouds) a random
		/// place on screen, within the ranges DrawGame uses when it respawns them.
		/// </summary>
		public void UstawKlatki()
		{
			rect = new Rectangle[iWszystkieKlatki];
			for (int i = 0; i < iWszystkieKlatki; i++)
				rect[i] = new Rectangle(i * iSzerokosc, 0, iSzerokosc, iWysokosc);

			rectDestL = new Rectangle[100];
			for (int i = 0; i < rectDestL.Length; i++)
				rectDestL[i] = new Rectangle(Rand.Next(800), 50 + Rand.Next(50), iSzerokosc, iWysokosc);
		}
    
		/// <summary>
		/// fAdd 2 advances one frame per call. Above 2 it advances by 1/fAdd, so 4 means a new
		/// frame every 4 calls. Below 2 the frame is left as set by the caller.
		/// </summary>
		public void WyswietlSprajta(Graphics dc,Bitmap bmp,Rectangle rectDest,float fAdd)
		{
			// nie uzywajac fAdd mozemy normalnie animowac bez
			// opoznien wprowadzanych przez tent kod

    		if (fAdd==2.0f)
			{
				// bitmapa animacji *default prescale = wszystkie klatki
				if (fAktualnaKlatka<iWszystkieKlatki-1)
					fAktualnaKlatka+=1.0f;	// wyswietl nastepna klatke aktualizujac fAktKlatke
				else fAktualnaKlatka=0;	// a jak nie ma kolejnych klatek to od nowa
       		}  

			if (fAdd>2.0f)
			{	// gdy fAdd przekroczy 2, zaczyna wyswietlac klatki wolniej tj. w 
				// kazdym cyklu dodajac mniej niz jakis maly wutek
				if (fAktualnaKlatka<iWszystkieKlatki-1)
					fAktualnaKlatka+=1/fAdd;	//czesciami
				else fAktualnaKlatka=0;	// a jak nie ma kolejnych klatek to od nowa
			}

			// wyswietl bitmape - uzywajac argumentu zapytania o anim, nie ma potrzeby gdy jest pusty
			dc.DrawImage(bmp,rectDest,rect[Convert.ToInt16(fAktualnaKlatka)],GraphicsUnit.Pixel);
		}

		
	}
}
