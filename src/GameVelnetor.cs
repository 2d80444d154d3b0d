using System;
using System.Drawing;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// One run of the balloon mini-game. Each DrawGame call moves and draws one frame, so game
	/// speed follows how often the caller ticks it.
	/// </summary>
	public class GameVelnetor
	{
		

		public OpisSprajta spriteVelnetor;
		public OpisSprajta spriteLitera;
		public OpisSprajta spriteChmury;
		public Point[] pntLitera;

		private DateTime dtCmp1;
		public int iLicznikSlowek=0;
		public float fDroga=0;
		public int iKolejneSlowko=0;
		public int iKolejnyWyraz=0;
		public int iLevel=5;
		public bool bSkok=false;
		public bool bUpadek=false;
		public bool bStrzal=false;
		public int iPunkty=0;
		public int iMnoznik=1;
		public int iLiterki=0;

		public Font fnt15 = new Font("Verdana",15);
		public Font fnt12 = new Font("Verdana",12);

		public GameVelnetor(Form1 f1)
		{
			dtCmp1 = DateTime.Now;

			spriteVelnetor = new OpisSprajta();
			spriteVelnetor.PowierzchniaIdzie = new Bitmap("Graphics/_balon.png");
			spriteVelnetor.PowierzchniaIdzie.MakeTransparent(Color.FromArgb(26,139,196));
			spriteVelnetor.fAktualnaKlatka=0.0f;
			spriteVelnetor.iWszystkieKlatki=3;
			spriteVelnetor.iSzerokosc=128;
			spriteVelnetor.iWysokosc=128;
			spriteVelnetor.iPozycjaY=0;
			spriteVelnetor.UstawKlatki();

			spriteLitera = new OpisSprajta();
			spriteLitera.PowierzchniaIdzie = new Bitmap("Graphics/spritelitery.png");
			spriteLitera.PowierzchniaIdzie.MakeTransparent(Color.Black);
			spriteLitera.fAktualnaKlatka=0.0f;
			spriteLitera.iWszystkieKlatki=27;
			spriteLitera.iSzerokosc=48;
			spriteLitera.iWysokosc=48;
			spriteLitera.iPozycjaY=0;
			spriteLitera.UstawKlatki();

			spriteChmury = new OpisSprajta();
			spriteChmury.PowierzchniaIdzie = new Bitmap("Graphics/chmura.png");
			spriteChmury.PowierzchniaIdzie.MakeTransparent(Color.White);
			spriteChmury.fAktualnaKlatka=0;
			spriteChmury.iWszystkieKlatki=7;
			spriteChmury.iSzerokosc=128;
			spriteChmury.iWysokosc=128;
			spriteChmury.iPozycjaY=0;
			spriteChmury.UstawKlatki();

		}

		public void DrawGame (Stringi stringi,Form1 f1)
		{
			f1.PanelGra.Draw();
			Graphics dc = f1.PanelGra.GetDC();

			// Animacja liter
			if (spriteLitera.fAktualnaKlatka < spriteLitera.iWszystkieKlatki-1)
				spriteLitera.fAktualnaKlatka++;
			else spriteLitera.fAktualnaKlatka=0;

			// Nieruchomy balon kominiarza
			Rectangle rectDest;
			// Dajmy mu troche "realizmu" - gibanie 
			// będzie rysowane z trzema klatkami

			if (spriteVelnetor.iOkres<10)
			{
				// While falling the bob counter freezes, so the balloon stops swaying at the
				// moment of the hit.
				if (!bUpadek)
				{
				spriteVelnetor.iOkres++;
				}
			} else
			{
				spriteVelnetor.iOkres=-10;
			}
			
			// iOkres runs -10..10, so the bob offset Math.Abs(iOkres/2) swings between 0 and 5
			// pixels.
			rectDest=new Rectangle(50,50-spriteVelnetor.iPozycjaY+Math.Abs(spriteVelnetor.iOkres/2),128,128);

			for (int iC=0;iC<spriteChmury.iWszystkieKlatki;iC++)
			{
				// A cloud fully past the left edge respawns at X 800 with a random Y below 200.
				if (spriteChmury.rectDestL[iC].Left<-spriteChmury.rectDestL[iC].Width)
				{
					spriteChmury.rectDestL[iC].X=800;
					spriteChmury.rectDestL[iC].Y=spriteChmury.Rand.Next(200);
				}
				else
				{
				if (!bUpadek)
					spriteChmury.rectDestL[iC].X-=(iC/4+1);
				}
			}
			
			// koniec ruchomego tla

			// czyszczenie hdc (bufora pamieci)
			dc.Clear(f1.varEkranLekcji.clrTlo);

			//rysowanie chmur
			for (int iC=0;iC<spriteChmury.iWszystkieKlatki;iC++)
			{
				spriteChmury.fAktualnaKlatka=iC;
				spriteChmury.WyswietlSprajta(dc,spriteChmury.PowierzchniaIdzie,spriteChmury.rectDestL[iC],1.0f);
			}

			// Spr stukniecia w skale (lub podlegle obiekty)
			for (int iC=0;iC<100;iC++)
			{
				// Letter X grows rightwards in world space and is drawn at 800-X, so a screen X
				// between 50 and 160 overlaps the balloon at 50..178. Y==0 means the letter was
				// not yet shot off.
				if ((800-pntLitera[iC].X<160) && (800-pntLitera[iC].X>50) && (pntLitera[iC].Y==0))
				{
					// Only the first frame of the hit resets the balloon frame, and bUpadek stays
					// true for the rest of the run.
					if (!bUpadek)
						spriteVelnetor.fAktualnaKlatka = 0;
					bUpadek=true;
				}
			}

			// Wymuszamy wiec klatke kominiarza ze stukniecia w skale (wstrzas glowa - niezdecydowanie co zrobic przy skale)
			if (!bUpadek)
			{
				if (bStrzal)
				{
					spriteVelnetor.fAktualnaKlatka = 1;
				} 
				// animacja kominiarza - gibanie sie w balonie
				else {
					spriteVelnetor.fAktualnaKlatka = 0;
				}
			} else
			{
				spriteVelnetor.fAktualnaKlatka = 2;
			}
			spriteVelnetor.WyswietlSprajta(dc,spriteVelnetor.PowierzchniaIdzie,rectDest,1.0f);

			// teraz skaly do wyminiecia pozniej (litery)
			// wazne, bo chcemy by liczba wyswietlanych klatek
			// byla stala u kazdego odbiorcy gdziekolwiek by 
			// nie odtwarzal animacji
			// Potrzebujemy wiec aktualizacji obrazu w rownych
			// odstepach czasu

			// Uzywamy obiektu klasy DateTime, ktory sekunde
			// podzieli na 100 czesci, a w pierwszym wywolaniu 
			// bedzie zawieral te jakze istotna godzine:)
			TimeSpan TimeDiff = System.DateTime.Now.Subtract(dtCmp1);
			// coraz to swiezsze odcinki czasu
			dtCmp1 = System.DateTime.Now; 
			// wiemy juz jak to wyglada - teraz wysw. skal

			int iGet;
			for (int iC=0;iC<stringi.strSlowkaGra[iKolejneSlowko].Length;iC++)
			{
				// Characters map to sprite cells by subtracting 65, so 'A' is cell 0 and 'Z' cell
				// 25. Anything outside A-Z gives an index outside rect.
				iGet=Convert.ToInt16(stringi.strSlowkaGra[iKolejneSlowko][iC])-65;
			
				// A negative Y marks a letter that was typed away. It is drawn once more with cell
				// 26 and then parked at Y 500 out of view.
				if (pntLitera[iC].Y<0) 
				{
					bStrzal=false;
					Rectangle rectLitZnika = new Rectangle(800-pntLitera[iC].X,spriteLitera.rectDestL[iC].Y-pntLitera[iC].Y,64,64);
					dc.DrawImage(spriteLitera.PowierzchniaIdzie,rectLitZnika,spriteLitera.rect[26],GraphicsUnit.Pixel);
					spriteLitera.rectDestL[iC].Y=50+spriteLitera.Rand.Next(50);
					
					pntLitera[iC].Y=500;
					// Jak zniknie litera w pionie, inkrementuj ilosc slow juz przejechanych,
					// a gdy wyrzuci cie ostatnia litera slowa, to pojdz dalej i wylosuj nowe slowo
					// przy okazji spraw by szybkosc literek stopniowo wzrastala, ze slowka na slowko
					// ok, potem jest tylko wiekszy odstep mniej wiecej, gdy wyswietlasz jest takie samo,
					// bo z powrotem startujesz od 1 (liczy sie czas pracy programu)
					if (iC==stringi.strSlowkaGra[iKolejneSlowko].Length-1)
					{
 						// Reached only when the last letter of the word leaves. Afterwards a new
 						// word is picked and the whole word is lined up again.
 						pntLitera[iC].Y-=10;
						// Random.Next(n) returns 0..n-1, so any word of the list can be picked.
						iKolejneSlowko=spriteLitera.Rand.Next(iLicznikSlowek);
						iKolejnyWyraz++;
						// Every 5th finished word raises the speed level and the score multiplier
						// by one.
						if (Math.IEEERemainder(iKolejnyWyraz,5)==0)
						{
							iLevel++;
							// inkrementuj jako mnoznik level trudnosci zaeznie od kolejnego slowa
							iMnoznik++;
						}
						for (int iC2=0;iC2<=iC;iC2++)
						{
							// Letters start at 0, -64, -128, … so they enter the screen 64 pixels
							// apart.
							pntLitera[iC2].X=-iC2*64;
							pntLitera[iC2].Y=0;
						}
					}
				}


				// Uaktualnij D przesuniecie liter (skal) w poziomie 
				if (!bUpadek) // przy salcie kominiarza niedozwolone
					pntLitera[iC].X+=iLevel*TimeDiff.Milliseconds/100;

				// A letter that passed far beyond the left edge without being typed is recycled to
				// its start slot.
				if (pntLitera[iC].X>3000)
				{	// Generuj nowe rozstawienie skal (wyrazow) w dalekiej przyszlosci
					pntLitera[iC].X=-iC*64;	// wyrzuc teraz litere poza obszar ekranu
					pntLitera[iC].Y=0;
					spriteLitera.rectDestL[iC].Y=50+ spriteLitera.Rand.Next(50);
				}

				Rectangle rectLit = new Rectangle(800-pntLitera[iC].X,spriteLitera.rectDestL[iC].Y-pntLitera[iC].Y,spriteLitera.iSzerokosc,spriteLitera.iWysokosc);
				dc.DrawImage(spriteLitera.PowierzchniaIdzie,rectLit,spriteLitera.rect[iGet],GraphicsUnit.Pixel);
			}
			RysujStatystyki(f1);
			if (bUpadek)
				KoniecGry(f1);
			f1.PanelGra.DrawDC();

		}

		private void RysujStatystyki(Form1 f1)
		{
			Graphics dc = f1.PanelGryStat.GetDC();
			f1.PanelGryStat.Draw(f1);
			int iC=0;

			// iC shifts the number left as it gains digits, keeping it roughly centred under its
			// label.
			if (iPunkty>=10) iC=10;
			if (iPunkty>=100) iC=16;
			if (iPunkty>=1000) iC=22;
			if (iPunkty>=10000) iC=28;
	
			dc.DrawString(f1.stringi.strPodpowiedzi[31],fnt12,Brushes.Gold,35,10);
			dc.DrawString(iPunkty.ToString(),fnt12,Brushes.Silver,60-iC,25);
			

			dc.DrawString(f1.stringi.strPodpowiedzi[30],fnt12,Brushes.Gold,150,10);
			dc.DrawString(iMnoznik.ToString(),fnt12,Brushes.Silver,170,25);
			
			iC=0;
			if (iLiterki>=10) iC=10;
			if (iLiterki>=100) iC=16;
			if (iLiterki>=1000) iC=22;
			if (iLiterki>=10000) iC=28;
			
			dc.DrawString(f1.stringi.strPodpowiedzi[32],fnt12,Brushes.Gold,290,10);
			dc.DrawString(iLiterki.ToString(),fnt12,Brushes.Silver,310-iC,25);
			f1.PanelGryStat.DrawDC();
		}

		/// <summary>
		/// Stores the run's points as the logged-in user's best score in column 6 and saves the
		/// user list. This runs on every frame after the hit.
		/// </summary>
		private void KoniecGry(Form1 f1)
		{
			// Jak zalogowany, to wpisz score, ale przeciez
			// uzywajac programu zawsze jestem zalogowany,
			// problem przy uruchomieniu, ale na pewno nie zrobimy 
			// logowania przed kazdym biegiem "podkadlania"
			try
			{
			int iNrScore=Convert.ToInt32(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][6]);	
			if (iPunkty>iNrScore)
				f1.stringi.strDaneUserow[f1.PanelLog.iIndex][6]=iPunkty.ToString();
			}
			catch
			{
				// A missing or non-numeric stored score is replaced by the current points.
				f1.stringi.strDaneUserow[f1.PanelLog.iIndex][6]=iPunkty.ToString();
			}
			// Potem Zapisz w xml, metoda lub 
			// bez sprawdzania dla usera ale w globalnej tablicy
			f1.stringi.ZapiszXML(f1.strStart+"/Data/userlist.xml",f1.stringi.strDaneUserow);
		}
		
		}
}
