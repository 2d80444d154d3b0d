/*
 * A typing-trainer window that switches between screens by keeping the current one in
 * iAktywneOkno. Each menu handler sets that value, calls UkryjNieaktywneKontrolki to hide the
 * other screens' controls, and then calls WyswietlWybraneKontrolki to place and show the active
 * screen's controls. timer1 redraws whichever screen is active and resets its own interval on
 * every tick; during a lesson it also takes a typing-speed sample about every 5 seconds. Key
 * presses reach the form first and drive either the falling-word game or the lesson cursor. The
 * constructor's order matters: controls are created, then the data objects that the show code
 * reads, and only then are screens shown and the timer started.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace Pisanie_Bezwzrokowe
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		#region Creators
		public Form1()
		{
			// Must run first, because the hide and show calls below dereference the panels and
			// buttons created there.
			InitializeComponent();
			// Must come before WyswietlWybraneKontrolki, which reads varEkranLekcji.clrTlo and
			// texts from stringi.
			AlokujPamiec();
			// The starting screen is LOGOWANIE, so every other screen is hidden and only the login
			// panel is laid out and shown.
			UkryjNieaktywneKontrolki();
			this.WyswietlWybraneKontrolki(iAktywneOkno);
			timer1.Start();
			// Letters mode starts selected. The two MouseDown handlers keep exactly one of the
			// pair active.
			RadioLiterki.bAktive = true;
		}
		#endregion

		#region UserDeclarations
		/// <summary>
		/// Base folder for data files. AlokujPamiec appends the XML path to it.
		/// </summary>
		public String strStart = Application.StartupPath;
		/// <summary>
		/// iAktywneOkno stores an Okna value as an int, so every handler casts when it compares.
		/// iWybranaLekcja is the 1-based lesson number set when a lesson starts, and it is the
		/// first index into strTrescLekcji.
		/// </summary>
		public int iAktywneOkno = (int)Okna.LOGOWANIE, iWybranaLekcja = 0;
		/// <summary>
		/// iIndex is compared with ListaKursu.SelectedIndex and restored as the selection when the
		/// course screen opens. iMnoznik is the column stride between lessons in a user's data row.
		/// </summary>
		public int iIndex = 0, iFontSize = 20, iMnoznik = 8;
		#endregion

		#region Deklaracja Kontrolek
		#region Deklaracja Panelow
		/// <summary>
		/// These controls are created in InitializeComponent, which the constructor runs before
		/// anything reads them.
		/// </summary>
		public PanelPomocy PanelPomoc = null;
		public UstawieniaGry UstGry = null;
		#endregion
		#region Deklaracja Kwadratow
		/// <summary>
		/// A pair of custom radio boxes whose state lives in bAktive. RozpocznijLekcje_MouseUp
		/// reads RadioZbitki.bAktive to pick the lesson source.
		/// </summary>
		public RadioButton RadioLiterki = null, RadioZbitki = null;
		#endregion
		#region Deklaracja OkraglychPrzyciskow
		public OkraglyPrzycisk MenuGry	= null;
		public OkraglyPrzycisk MenuGlowne = null;
		public OkraglyPrzycisk MenuKurs = null;
		public OkraglyPrzycisk RejestrWynikow = null;
		public OkraglyPrzycisk Logowanie = null;
		public OkraglyPrzycisk Pomoc = null;
		#endregion
		#region Deklaracja ListBox
		/// <summary>
		/// Always holds 50 rows after WypelnijListBox. Only the first iLicznikLekcji rows are real
		/// lessons.
		/// </summary>
		public SuperLista ListaKursu = null;
		#endregion
		#region Deklaracja Przyciskow
		public OkraglyPrzycisk RozpocznijLekcje = null;
		#endregion
		#region Deklaracja Paneli
		public Panel PanelMenuGlowne = null;
		public PanelLekcjiWpisanyTekst PanelLekcjiWpTekst = null;
		public PanelLekcjiWprowadzTekst PanelLekcjiWprTekst = null;
		public PanelLekcjiStatystykiPo PanelLekcjiStatPo = null;
		public PanelLekcjiStatystykiPz PanelLekcjiStatPz = null;
		public PanelLekcjiPodsumowanie PanelLekcjiPods = null;
		public PanelStatystyki PanelStat = null;
		public PanelLogowanie PanelLog = null;
		public PanelOpisLekcji PanelOpisLek = null;
		public PanelGry PanelGra = null;
		public PanelGryStatystyki PanelGryStat = null;
		#endregion
		#region Deklaracja Klas
		/// <summary>
		/// These logic objects are created in AlokujPamiec, not InitializeComponent.
		/// </summary>
		public ZarzadzanieMenu varMenu = null;
		public GameVelnetor varGame = null;
		public MenuGlowne varMenuGlowne = null;
		public MenuKurs varMenuKurs = null;
		public PanelLekcji varEkranLekcji = null;
		/// <summary>
		/// Holds the texts, lesson contents, user data rows and game words that the rest of this
		/// class indexes into.
		/// </summary>
		public Stringi stringi = null;
		#endregion

		#endregion
		#region Zmienne noworodki
		/// <summary>
		/// sb collects every key typed while the game screen is active.
		/// </summary>
		public StringBuilder sb = null;
		public StringBuilder sb1 = null;
		/// <summary>
		/// dt starts the current speed-sampling window, dt1 is the time read on each lesson tick,
		/// and dtPauza is the time of the last counted lesson key press.
		/// </summary>
		public DateTime dt, dt1, dtPauza;
		#endregion
		#region Wymiary
		//wymiary okna 800X600
		#endregion
		#region PanelTimer
		private void timer1_Tick_1(object sender, System.EventArgs e)
		{
			// Each branch both draws and sets the next interval, so the tick rate follows the
			// screen: 100 ms in menus, 50 ms in the game, and 200 ms on statistics, login and
			// help.
			switch (iAktywneOkno)
			{
				case (int)(Okna.MENU_GLOWNE):
					timer1.Interval = 100;
					varMenu.DrawMenu(this.iAktywneOkno, this);
					break;
				case (int)(Okna.MENU_KURS):
					timer1.Interval = 100;
					varMenu.DrawMenu(this.iAktywneOkno, this);
					break;
				case (int)(Okna.GIERKA):
					timer1.Interval = 50;
					// The game is not drawn while the window is minimized or the settings box
					// UstGry is visible, so opening settings freezes the game.
					if (this.WindowState != FormWindowState.Minimized && UstGry.Visible == false)
						varGame.DrawGame(this.stringi, this);			

					break;
				case (int)(Okna.STATYSTYKI):
					timer1.Interval = 200;
					varMenu.DrawMenu(this.iAktywneOkno, this);
					break;
				case (int)(Okna.LOGOWANIE):
					timer1.Interval = 200;
					varMenu.DrawMenu(this.iAktywneOkno, this);
					break;
				case (int)(Okna.POMOC):
					timer1.Interval = 200;
					// The help screen draws itself instead of going through varMenu.
					PanelPomoc.Draw();
					break;
				case (int)(Okna.LEKCJA):
					// Shown again on every tick because the lesson branch depends on bStart and
					// iStatystykiX. This is how the side statistics panel appears once
					// iStatystykiX is 5, and how the summary replaces the typing panels after
					// bStart turns false.
					WyswietlWybraneKontrolki((int)(Okna.LEKCJA));
					varMenu.DrawMenu(this.iAktywneOkno, this);
					// Until iStatystyki2Y reaches 132, the same value Form1_KeyPress needs before
					// it counts keys, the tick runs every 50 ms; after that it runs every 200 ms.
					if (this.varEkranLekcji.iStatystyki2Y != 132)timer1.Interval = 50;
					else timer1.Interval = 200;
					if (varEkranLekcji.bStart == true)
					{
						// dt1 is read once so that both spans are measured from the same instant.
						dt1 = DateTime.Now;
						TimeSpan Ts = dt1.Subtract(dt);
						TimeSpan Ts1 = dt1.Subtract(dtPauza);
						//oblicz sumarycznych
						if (Ts.TotalSeconds >= 5)
						{
							// Scales the presses counted since dt to a per-minute rate over the
							// time that really passed. For example, 20 presses in 5 s give 240.
							varEkranLekcji.iSzybkoscNaciskania = Convert.ToInt32(60 * varEkranLekcji.iLicznikNacisniec / Ts.TotalSeconds);
							// The counter and the window start are reset together, so the next
							// sample counts only presses made after this point.
							varEkranLekcji.iLicznikNacisniec = 0;
							dt = System.DateTime.Now;
							//EksperckaStatystyka
							if (varEkranLekcji.iNumerProbki < 98)
							{
								// Samples fill indexes 0 to 97. The sample taken when iNumerProbki
								// is 98 is not stored; it only resets the index, so the next
								// sample overwrites index 0.
								varEkranLekcji.iStatystykaSzybkosci[varEkranLekcji.iNumerProbki++] = varEkranLekcji.iSzybkoscNaciskania;
							}
							else
							{
								varEkranLekcji.iNumerProbki = 0;
							}
						}
					}
					break;					
			}
		}
		#endregion
		#region Ukryj Wyswietl

		#region UkryjNieaktywneKontrolki
		/// <summary>
		/// Walks screen numbers 0 to 10 and hides all of them except the active one. A screen with
		/// a number above 10 would never be hidden here.
		/// </summary>
		public void UkryjNieaktywneKontrolki()	
		{
			for (int i = 0; i <= 10; ++i)
				if (i != iAktywneOkno) UkryjWybraneKontrolki(i);

		}
		#endregion
		#region UkryjWybraneKontrolki
		/// <summary>
		/// The course, statistics, login and help screens also call ClearMemory when hidden. Their
		/// show branches call LoadBitmap when bIsClear is set, so each visit can reload them.
		/// </summary>
		public void UkryjWybraneKontrolki(int iOkno)
		{
			switch (iOkno)
			{
				case (int)Okna.MENU_GLOWNE:
					this.PanelMenuGlowne.Hide();
					break;
				case (int)Okna.MENU_KURS:
					this.ListaKursu.Hide();				
					this.RozpocznijLekcje.Hide();
					this.PanelOpisLek.Hide();
					RadioLiterki.Hide();
					RadioZbitki.Hide();
					PanelOpisLek.ClearMemory();
					break;
				case (int)Okna.GIERKA:
					this.PanelGryStat.Hide();
					this.PanelGra.Hide();
					UstGry.Hide();
					break;
				case (int)Okna.STATYSTYKI:
					PanelStat.Hide(); 
					PanelStat.ClearMemory();
					break;
				case (int)Okna.LOGOWANIE:
					PanelLog.Hide();
					PanelLog.ClearMemory();
					break;
				case (int)Okna.POMOC:
					PanelPomoc.Hide();
					PanelPomoc.ClearMemory();
					break;
				case (int)Okna.LEKCJA:
					this.PanelLekcjiStatPo.Hide();
					this.PanelLekcjiStatPz.Hide();
					this.PanelLekcjiWpTekst.Hide();
					this.PanelLekcjiWprTekst.Hide();
					this.PanelLekcjiPods.Hide();
					this.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.Visible = false;
					this.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Visible = false;
					break;
				//Sprawdzian
				case (int)(Okna.SPRAWDZIAN):
					// The test screen has no controls to hide.
					break;
			}
		}
		#endregion
		#region WyswietlWybraneKontrolki
		/// <summary>
		/// Every branch sets varEkranLekcji.clrTlo as the background and a fixed position and size
		/// inside the 800x600 client area, so varEkranLekcji must already exist.
		/// </summary>
		public void WyswietlWybraneKontrolki(int iOkno)
		{
			switch(iOkno)
			{
				case (int)(Okna.MENU_GLOWNE):
					this.PanelMenuGlowne.BackColor = this.varEkranLekcji.clrTlo;
					this.PanelMenuGlowne.Left = 8;
					this.PanelMenuGlowne.Top = 98;
					this.PanelMenuGlowne.Width = 783;
					this.PanelMenuGlowne.Height = 430;
					this.PanelMenuGlowne.Show();
					break;
				case (int)(Okna.MENU_KURS):
					// The bitmap is loaded only when the panel reports it was cleared.
					if(this.PanelOpisLek.bIsClear) this.PanelOpisLek.LoadBitmap();
					 this.ListaKursu.Size = new Size(136, 420);
					this.ListaKursu.Show();
					this.RozpocznijLekcje.Show();					
					this.PanelOpisLek.BackColor = this.varEkranLekcji.clrTlo;					
					this.PanelOpisLek.Left = 175;					
					this.PanelOpisLek.Top = 95;					
					this.PanelOpisLek.Width = 500;					
					this.PanelOpisLek.Height = 430;					
					this.PanelOpisLek.Show();	
					RadioLiterki.BackColor = this.varEkranLekcji.clrTlo;					
					RadioLiterki.Visible = true;
					RadioLiterki.strText = stringi.strPodpowiedzi[28];
					RadioZbitki.BackColor = this.varEkranLekcji.clrTlo;					
					RadioZbitki.Visible = true;
					RadioZbitki.strText = stringi.strPodpowiedzi[29];
					// Setting SelectedIndex raises SelectedIndexChanged, which redraws the
					// description only if the value differs from iIndex.
					if(iIndex > -1 )ListaKursu.SelectedIndex = iIndex;
					break;
				case (int)(Okna.GIERKA):
					this.PanelGryStat.BackColor = this.varEkranLekcji.clrTlo;
					this.PanelGryStat.Left = 9;
					this.PanelGryStat.Top = 82;
					PanelGryStat.Size = new Size(782, 70);
					this.PanelGryStat.Show();
					this.PanelGra.BackColor = this.varEkranLekcji.clrTlo;
					this.PanelGra.Left = 9;
					this.PanelGra.Top = 144;
					this.PanelGra.Size = new Size(782, 400);
					this.PanelGra.Show();
					// The settings box goes on top of the game panel each time the game screen
					// opens, and the timer does not draw the game while the box is visible.
					UstGry.BringToFront();
					UstGry.Show();
					break;
				case (int)(Okna.STATYSTYKI):
					if(this.PanelStat.bIsClear)
						this.PanelStat.LoadBitmap();
					this.PanelStat.BackColor = this.varEkranLekcji.clrTlo;					
					this.PanelStat.Left = 10;					
					this.PanelStat.Top = 95;					
					this.PanelStat.Size = new Size(780, 435);					
					PanelStat.Show();					
					break;
				case (int)(Okna.LOGOWANIE):
					if (this.PanelLog.bIsClear)
						this.PanelLog.LoadBitmap();
						// Only LoadBitmap depends on bIsClear. The indented lines below run every
						// time.
						this.PanelLog.BackColor = this.varEkranLekcji.clrTlo;						
						this.PanelLog.WypelnijListe();					
						this.PanelLog.Left = 10;					
						this.PanelLog.Top = 104;					
						this.PanelLog.Size = new Size(780, 420);					
						PanelLog.Show();
					break;
				case (int)(Okna.POMOC):
					if(PanelPomoc.bIsClear) this.PanelPomoc.LoadBitmap();
						this.PanelPomoc.Init(this);						
						this.PanelPomoc.WypelnijListe();					 
						PanelPomoc.Left = 10;					
						PanelPomoc.Top = 102;					
						PanelPomoc.Size = new Size(780, 420);					
						PanelPomoc.Show();					
					break;
				case (int)(Okna.LEKCJA):
					// During a running lesson, the input, typed-text and bottom statistics panels
					// are shown. The side panel appears only when iStatystykiX is 5, and the
					// lesson reset sets it to -800.
					if (this.varEkranLekcji.bStart == true)
					{
						this.PanelLekcjiWprTekst.BackColor = this.varEkranLekcji.clrTlo;
						this.PanelLekcjiWprTekst.Left = 10;
						this.PanelLekcjiWprTekst.Top = 102;
						this.PanelLekcjiWprTekst.Size = new Size(620, 40);
						PanelLekcjiWprTekst.Show();
						this.PanelLekcjiWpTekst.BackColor = this.varEkranLekcji.clrTlo;
						this.PanelLekcjiWpTekst.Left = 15;
						this.PanelLekcjiWpTekst.Top = 147;
						this.PanelLekcjiWpTekst.Size = new Size(773, 280);
						PanelLekcjiWpTekst.Show();
						this.PanelLekcjiStatPz.BackColor = this.varEkranLekcji.clrTlo;
						this.PanelLekcjiStatPz.Left = 10;
						this.PanelLekcjiStatPz.Top = 432;
						this.PanelLekcjiStatPz.Size = new Size(620, 90);
						PanelLekcjiStatPz.Show();
						if (this.varEkranLekcji.iStatystykiX == 5)
						{
							this.PanelLekcjiStatPo.BackColor = this.varEkranLekcji.clrTlo;
							this.PanelLekcjiStatPo.Left = 623;
							this.PanelLekcjiStatPo.Top = 85;
							this.PanelLekcjiStatPo.Size = new Size(160, 437);
							PanelLekcjiStatPo.Show();
						}
					}
					else
					{
						// bCreated is cleared when a lesson starts, so the summary can be shown
						// again at the end of each lesson.
						if (!this.PanelLekcjiPods.bCreated)
						{
							this.PanelLekcjiPods.BackColor = this.varEkranLekcji.clrTlo;
							this.PanelLekcjiPods.Left = 32;
							this.PanelLekcjiPods.Top = 95;
							this.PanelLekcjiPods.Size = new Size(735, 430);
							PanelLekcjiPods.Show();
						}
					}
					break;
				case (int)(Okna.SPRAWDZIAN):
					break;
			}
		}
		#endregion

		#endregion
		#region Eventy
		#region Eventy Gierka
		/// <summary>
		/// KeyPreview is set in InitializeComponent, so the form receives these keys even when a
		/// child control has focus.
		/// </summary>
		private void Form1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (iAktywneOkno == (int)Okna.GIERKA)
			{
				sb.Append(e.KeyChar);
				int j = 0;
				char Litera = 'c';
				// Finds the first letter of the current word whose Y is still 0. j keeps its index
				// and Litera keeps its character.
				for (int i = 0; i < stringi.strSlowkaGra[this.varGame.iKolejneSlowko].Length; i++)
				{
					Litera = stringi.strSlowkaGra[this.varGame.iKolejneSlowko][i];
					if (varGame.pntLitera[i].Y == 0)
					{
						j = i;
						break;
					}
				}
				// Litera + 32 also accepts the lowercase form of an uppercase ASCII letter. For
				// 'A' (65), the key 'a' (97) matches too.
				if (e.KeyChar == Litera || e.KeyChar == Litera + 32)
				{
					// Hits are ignored while bUpadek is set.
					if (varGame.bUpadek == false)
					  {
							varGame.iPunkty += varGame.iMnoznik;
					     varGame.bSkok = true; 
							// Moving Y off 0 takes this letter out of the search above, so the
							// next press targets the following letter.
							varGame.pntLitera[j].Y -= 1;
							varGame.iLiterki += 1;
					      varGame.bStrzal = true;
					    }
				}
			}
			//------------------ LEKCJA -----------------------------------------------------		 
			if (Okna.LEKCJA == (Okna)iAktywneOkno && varEkranLekcji.bStart == true && varEkranLekcji.iStatystyki2Y == 132)
			{
				dtPauza = DateTime.Now;
				// iLicznikNacisniec feeds the 5-second speed sample and is zeroed there. The other
				// two counters accumulate.
				varEkranLekcji.iLicznikNacisniec++;
				varEkranLekcji.iLiczbaWszystkich++;
				varEkranLekcji.iLiczbaLokalne++;
				// Once the cursor passes the end of the line, presses are still counted but not
				// checked.
				if (varEkranLekcji.iNastepnyZnak < stringi.strTrescLekcji[iWybranaLekcja][varEkranLekcji.iKolejnaLinijka].Length)
				{
					if (e.KeyChar == stringi.strTrescLekcji[iWybranaLekcja][varEkranLekcji.iKolejnaLinijka][varEkranLekcji.iNastepnyZnak])
					{
						if (varEkranLekcji.iNastepnyZnak + 1 <= stringi.strTrescLekcji[iWybranaLekcja][varEkranLekcji.iKolejnaLinijka].Length)
							varEkranLekcji.iNastepnyZnak++;
						varEkranLekcji.bError = false;
					}
					else
					{
						varEkranLekcji.bError = true;
						varEkranLekcji.iLiczbaBledow++;
						varEkranLekcji.iLiczbaBledowLokalne++;
						// Stores the expected character, not the one pressed. The error count is
						// increased first, so the first error goes to index 1.
						varEkranLekcji.iBledneKlawisze[varEkranLekcji.iLiczbaBledow] = stringi.strTrescLekcji[iWybranaLekcja][varEkranLekcji.iKolejnaLinijka][varEkranLekcji.iNastepnyZnak];
					}
				}					
				// The lesson view is redrawn after every counted press.
				varEkranLekcji.DrawPanel(this);
			}
		}
		#endregion

		#region Eventy MouseClick
		#region MenuGlowne_MouseUp_1
		private void MenuGlowne_MouseUp_1(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Clicking the button of the screen already open does nothing.
			if (Okna.MENU_GLOWNE != (Okna)this.iAktywneOkno)
			{
				this.iAktywneOkno = (int)(Okna.MENU_GLOWNE);
				UkryjNieaktywneKontrolki();
				WyswietlWybraneKontrolki(iAktywneOkno);
			}
		}
		#endregion
		#region MenuKurs_MouseUp
		private void MenuKurs_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Okna.MENU_KURS != (Okna)this.iAktywneOkno)
			{
				// The course, game, statistics and lesson screens need a logged-in user, that is,
				// a selected row in PanelLog. Otherwise a hint is shown, the screen stays the
				// same, and hide/show just run again for it.
				if (PanelLog.iIndex > -1)
				{
					WypelnijListBox();
					this.iAktywneOkno = (int)(Okna.MENU_KURS);
				}
				else MessageBox.Show(stringi.strPodpowiedzi[22]);
				UkryjNieaktywneKontrolki();
				WyswietlWybraneKontrolki(iAktywneOkno);
			}
		}
		#endregion
		#region MenuGry_MouseUp
		private void MenuGry_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Okna.GIERKA != (Okna)this.iAktywneOkno)
			{
				if (PanelLog.iIndex > -1)
				{
					this.iAktywneOkno = (int)(Okna.GIERKA);
				}
				else MessageBox.Show(stringi.strPodpowiedzi[22]);
				this.UstGry.Init(this);
				UkryjNieaktywneKontrolki();
				WyswietlWybraneKontrolki(iAktywneOkno);
			}
			else
			{
				// While the game is open, the same button reopens the settings box, which pauses
				// drawing.
				UstGry.Visible = true;
				UstGry.BringToFront();
			}
		}
		#endregion
		#region RejestrWynikow_MouseUp
		private void RejestrWynikow_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (PanelLog.iIndex > -1)
			{
				// The panel is initialised and its list filled before the screen switch, so it has
				// data when shown.
				this.PanelStat.Init(this);

				this.PanelStat.WypelnijListe(this);
				this.iAktywneOkno = (int)(Okna.STATYSTYKI);

			}
			else MessageBox.Show(stringi.strPodpowiedzi[22]);
			UkryjNieaktywneKontrolki();
			WyswietlWybraneKontrolki(iAktywneOkno);
			this.Refresh();
		}
		#endregion
		#region Logowanie_MouseUp
		private void Logowanie_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
				this.iAktywneOkno = (int)(Okna.LOGOWANIE);
				PanelLog.WypelnijListe();
				UkryjNieaktywneKontrolki();
				WyswietlWybraneKontrolki(iAktywneOkno);
				this.Refresh();
		}
		#endregion
		#region Pomoc_MouseUp
		private void Pomoc_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
				this.iAktywneOkno = (int)(Okna.POMOC);
				UkryjNieaktywneKontrolki();
				WyswietlWybraneKontrolki(iAktywneOkno);
				this.Refresh();
		}
		#endregion
		#region RozpocznijLekcje_MouseUp
		private void RozpocznijLekcje_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (PanelLog.iIndex > -1)
			{
				this.iAktywneOkno = (int)(Okna.LEKCJA);
			}
			else MessageBox.Show(stringi.strPodpowiedzi[22]);
			// List index 0 gives lesson 1. No selection (-1) gives 0, which is raised to 1.
			this.iWybranaLekcja = ListaKursu.SelectedIndex + 1;
			if (iWybranaLekcja <= 0) iWybranaLekcja = 1;
			// Zbitki mode uses strPowtorkaLekcji as it is. Letters mode first builds strNowaLekcja
			// with GenerujLekcje.
			if (RadioZbitki.bAktive == true)
			{
				stringi.strTrescLekcji = stringi.strPowtorkaLekcji;
			}
			else
			{

				varMenuKurs.GenerujLekcje(this);
				stringi.strTrescLekcji = stringi.strNowaLekcja;
			}
			//Reset
			for (int i = 0; i < 10; i++)
				varEkranLekcji.iStatystykaTrafien[i] = 0;
			varEkranLekcji.iNumerProbki = 0;
			varEkranLekcji.bStart = true;
			varEkranLekcji.iNastepnyZnak = 0;
			varEkranLekcji.iKolejnaLinijka = 0;
			// Lesson coordinates go back to fixed starting values. iStatystykiX = -800 and
			// iStatystyki2Y = -345 differ from the 5 and 132 tested elsewhere, so the side panel
			// stays hidden and keys are not counted until these values change.
			varEkranLekcji.iWpisywanieY = 130;
			varEkranLekcji.iWpisywanieX = -800;
			varEkranLekcji.iWpisaneY = 180;
			varEkranLekcji.iWpisaneX = 850;
			varEkranLekcji.iStatystykiY = 490;
			varEkranLekcji.iStatystykiX = -800;
			varEkranLekcji.iStatystyki2Y = -345;
			varEkranLekcji.iStatystyki2X = 640;
			varEkranLekcji.iPodsumowanieY = -345;
			varEkranLekcji.iPodsumowanieX = 25;
			// Clearing bCreated lets the summary panel be shown again when this lesson ends.
			PanelLekcjiWprTekst.bCreated = false;
			PanelLekcjiWpTekst.bCreated = false;
			PanelLekcjiStatPz.bCreated = false;
			PanelLekcjiPods.bCreated = false;
			PanelLekcjiWprTekst.fLicznik = 0.0f;
			this.PanelLekcjiStatPo.CyfrowyPasekTrafienia.iPrc = 0;
			varEkranLekcji.clrTekst = Color.FromArgb(255, 255, 255);
			varEkranLekcji.iPulseSiatka = 255;
			varEkranLekcji.iPulseStatystyki2 = 255;
			varEkranLekcji.iLicznikNacisniec = 0;
			// Runs after bStart is set, so the lesson branch shows the typing panels rather than
			// the summary.
			UkryjNieaktywneKontrolki();
			WyswietlWybraneKontrolki(iAktywneOkno);
			varEkranLekcji.iSzybkoscNaciskania = 0;
			varEkranLekcji.iLicznikNacisniec = 0;
			varEkranLekcji.iLiczbaBledow = 0;
			varEkranLekcji.iLiczbaWszystkich = 0;
			// Set last, so the first speed window starts when the lesson is ready.
			dt = System.DateTime.Now;
			this.Refresh();
		}
		#endregion
		#region RozpocznijSprawdzian_MouseUp
		private void RozpocznijSprawdzian_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The test screen has empty cases, so switching to it only hides the other screens.
			this.iAktywneOkno = (int)(Okna.SPRAWDZIAN);
			UkryjNieaktywneKontrolki();
			WyswietlWybraneKontrolki(iAktywneOkno);
			this.Refresh();
		}
		#endregion
		#region RadioLiterki_MouseDown
		private void RadioLiterki_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Exclusivity is kept by hand by clearing the other box.
			RadioZbitki.bAktive = false;
			RadioLiterki.bAktive = true;
		}
		#endregion
		#region RadioZbitki_MouseDown
		private void RadioZbitki_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			RadioZbitki.bAktive = true;
			RadioLiterki.bAktive = false;
		}
		#endregion
		#endregion
		#endregion
		#region WypelnijListBox
		public void WypelnijListBox()
		{
			// iWykonany comes from column 1 of the logged-in user's row in strDaneUserow.
			ListaKursu.iMaxIndex = stringi.iLicznikLekcji;
			ListaKursu.iWykonany = Convert.ToInt16(stringi.strDaneUserow[this.PanelLog.iIndex][1]);
			this.ListaKursu.Items.Clear();
			// The list always has 50 rows. Rows from iLicznikLekcji on are blank placeholders.
			for (int i = 0; i < 50; ++i)
			{
				if (i < stringi.iLicznikLekcji)
				{
					// Lesson i counts as passed when column 11 + i * iMnoznik holds any text. With
					// iMnoznik 8, lesson 0 reads column 11 and lesson 2 reads column 27.
					if (stringi.strDaneUserow[this.PanelLog.iIndex][11 + i * iMnoznik] != "")
						ListaKursu.bZaliczone[i] = true;
					else ListaKursu.bZaliczone[i] = false;
					// Each label is hint text 23 followed by the 1-based lesson number.
					this.ListaKursu.Items.Add(stringi.strPodpowiedzi[23] + " " + (i + 1).ToString());
				}
				else  this.ListaKursu.Items.Add("");
			}
		}
		#endregion
		#region AlokujPamiec
		/// <summary>
		/// Creates the program's data and logic objects; stringi comes first, since the others
		/// read its texts. The game gets one letter position per word slot and its word list.
		/// </summary>
		public void AlokujPamiec()
		{
			stringi = new Stringi(this);
			varMenu = new ZarzadzanieMenu();
			varEkranLekcji = new PanelLekcji(this);
			varMenuGlowne = new MenuGlowne(this);
			varMenuKurs = new MenuKurs(this);
			varGame = new GameVelnetor(this);
			sb = new StringBuilder();
			sb1 = new StringBuilder();
			varGame.pntLitera = new Point[stringi.ILE_SLOWEK];
			// The path is built from the startup folder, and the value CzytajXML returns is kept
			// as the game's word count.
			varGame.iLicznikSlowek = stringi.CzytajXML(strStart + "/Data/slowka.xml", stringi.strSlowkaGra, 0, "SLOWO");
		}
		#endregion
		#region ListaKursu_SelectedIndexChanged
		private void ListaKursu_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clamps a click on a blank placeholder row to the last real lesson. For example, with
			// 12 lessons a click on row 40 selects row 11. Setting SelectedIndex raises this event
			// again, and that call passes the clamp.
			if (ListaKursu.SelectedIndex > stringi.iLicznikLekcji - 1)
				ListaKursu.SelectedIndex = stringi.iLicznikLekcji - 1;
			// Sets the panel's slide flags and redraws the lesson description only when the
			// selection differs from iIndex.
			if (ListaKursu.SelectedIndex != this.iIndex)
			{
				this.varMenuKurs.bWsun = true;
				this.varMenuKurs.bWysun = false;
				this.varMenuKurs.DrawMenuKurs(stringi, this);
			}
		}
		#endregion

		#region [STAThread] static void Main()
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.Run(new Form1());
		}
		#endregion
		#region Deklaracja Timera
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer1;
		#endregion
		#region protected override void Dispose( bool disposing )
		/// <summary>
		/// Disposing components also disposes timer1, which was created with this container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Metoda Inicjalizujaca - InitializeComponent() oraz kotwiczenie komponentow
		/// <summary>
		/// Creates every control, hides the screen panels, sets positions and wires the event
		/// handlers. The background and icon are loaded from paths relative to the working
		/// directory, unlike strStart, and a failed icon load is ignored. Controls earlier in the
		/// AddRange array sit higher in the z-order, so the help panel and game settings cover the
		/// rest. KeyPreview routes keys to Form1_KeyPress.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			// Allocate controls
			PanelPomoc = new PanelPomocy();
			UstGry = new UstawieniaGry();
			RadioLiterki = new RadioButton();
			RadioZbitki = new RadioButton();
			PanelLekcjiWprTekst = new PanelLekcjiWprowadzTekst();
			PanelLekcjiPods = new PanelLekcjiPodsumowanie();
			PanelLekcjiStatPo = new PanelLekcjiStatystykiPo();
			PanelLekcjiStatPz = new PanelLekcjiStatystykiPz();
			PanelLekcjiWpTekst = new PanelLekcjiWpisanyTekst();
			PanelMenuGlowne = new Panel(this);
			timer1 = new System.Windows.Forms.Timer(this.components);
			MenuGry = new OkraglyPrzycisk();
			MenuGlowne = new OkraglyPrzycisk();
			MenuKurs = new OkraglyPrzycisk();
			RejestrWynikow = new OkraglyPrzycisk();
			Logowanie = new OkraglyPrzycisk();
			Pomoc = new OkraglyPrzycisk();
			ListaKursu = new SuperLista(components);
			RozpocznijLekcje = new OkraglyPrzycisk();
			PanelLog = new Pisanie_Bezwzrokowe.PanelLogowanie(this);
			PanelOpisLek = new Pisanie_Bezwzrokowe.PanelOpisLekcji();
			PanelStat = new Pisanie_Bezwzrokowe.PanelStatystyki();
			PanelGra = new Pisanie_Bezwzrokowe.PanelGry();
			PanelGryStat = new Pisanie_Bezwzrokowe.PanelGryStatystyki();
			SuspendLayout();

			// 
			// PanelPomoc
			// 
			this.PanelPomoc.Visible = false;
			this.PanelPomoc.Name = "PanelPomoc";

			// 
			// UstGry
			// 
			this.UstGry.Location = new System.Drawing.Point(280, 220);
			this.UstGry.Visible = false;
			this.UstGry.Name = "UstGry";

			// 
			// RadioLiterki
			// 
			this.RadioLiterki.Name = "RadioLiterki";
			this.RadioLiterki.Location = new System.Drawing.Point(680, 150);
			this.RadioLiterki.Size = new System.Drawing.Size(110, 20);
			this.RadioLiterki.Visible = false;
			this.RadioLiterki.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RadioLiterki_MouseDown);

			// 
			// RadioZbitki
			// 
			this.RadioZbitki.Name = "RadioZbitki";
			this.RadioZbitki.Location = new System.Drawing.Point(680, 190);
			this.RadioZbitki.Size = new System.Drawing.Size(110, 20);
			this.RadioZbitki.Visible = false;
			this.RadioZbitki.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RadioZbitki_MouseDown);

			// 
			// PanelGryStat
			// 
			this.PanelGryStat.Name = "PanelGryStatystyki";
			this.PanelGryStat.Visible = false;

			// 
			// PanelGra
			// 
			this.PanelGra.Name = "PanelGra";
			this.PanelGra.Visible = false;

			// 
			// PanelOpisLek
			// 
			this.PanelOpisLek.Name = "PanelOpisLek";
			this.PanelOpisLek.Visible = false;
			this.PanelOpisLek.Size = new System.Drawing.Size(260, 270);

			// 
			// PanelStat
			// 
			this.PanelStat.Name = "PanelStat";
			this.PanelStat.Visible = false;

			// 
			// PanelLog
			// 
			this.PanelLog.Name = "PanelLog";
			this.PanelLog.Visible = false;

			// 
			// PanelLekcjiPods
			// 
			this.PanelLekcjiPods.Name = "PanelLekcjiPodsumowanie";
			this.PanelLekcjiPods.Visible = false;

			// 
			// PanelLekcjiWprTekst
			// 
			this.PanelLekcjiWprTekst.BackColor = System.Drawing.Color.Black;
			this.PanelLekcjiWprTekst.Location = new System.Drawing.Point(0, 0);
			this.PanelLekcjiWprTekst.Name = "PanelLekcjiWprTekst";
			this.PanelLekcjiWprTekst.Size = new System.Drawing.Size(520, 240);

			// 
			// PanelLekcjiStatPo
			// 
			this.PanelLekcjiStatPo.BackColor = System.Drawing.Color.Black;
			this.PanelLekcjiStatPo.Location = new System.Drawing.Point(0, 0);
			this.PanelLekcjiStatPo.Name = "PanelLekcjiStatystykiPoziome";
			this.PanelLekcjiStatPo.Size = new System.Drawing.Size(520, 240);

			// 
			// PanelLekcjiStatPz
			// 
			this.PanelLekcjiStatPz.BackColor = System.Drawing.Color.Black;
			this.PanelLekcjiStatPz.Location = new System.Drawing.Point(0, 0);
			this.PanelLekcjiStatPz.Name = "PanelLekcjiStatystykiPionowe";
			this.PanelLekcjiStatPz.Size = new System.Drawing.Size(520, 240);

			// 
			// PanelLekcjiWpTekst
			// 
			this.PanelLekcjiWpTekst.BackColor = System.Drawing.Color.Black;
			this.PanelLekcjiWpTekst.Location = new System.Drawing.Point(0, 0);
			this.PanelLekcjiWpTekst.Name = "PanelLekcjiWpTekst";
			this.PanelLekcjiWpTekst.Size = new System.Drawing.Size(520, 240);

			// 
			// PanelMenuGlowne
			// 
			this.PanelMenuGlowne.BackColor = System.Drawing.Color.White;
			this.PanelMenuGlowne.Location = new System.Drawing.Point(0, 0);
			this.PanelMenuGlowne.Name = "PanelMenuGlowne";
			this.PanelMenuGlowne.Size = new System.Drawing.Size(520, 240);
			this.PanelMenuGlowne.TabIndex = 0;

			// 
			// timer1
			// 
			this.timer1.Interval = 50;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);

			// 
			// MenuGry
			// 
			this.MenuGry.BackColor = System.Drawing.Color.Transparent;
			this.MenuGry.ForeColor = System.Drawing.Color.Transparent;
			this.MenuGry.Location = new System.Drawing.Point(144, 555);
			this.MenuGry.Name = "MenuGry";
			this.MenuGry.Size = new System.Drawing.Size(120, 32);
			this.MenuGry.TabIndex = 0;
			this.MenuGry.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuGry_MouseUp);

			// 
			// MenuGlowne
			// 
			this.MenuGlowne.BackColor = System.Drawing.Color.Transparent;
			this.MenuGlowne.ForeColor = System.Drawing.Color.Transparent;
			this.MenuGlowne.Location = new System.Drawing.Point(656, 555);
			this.MenuGlowne.Name = "MenuGlowne";
			this.MenuGlowne.Size = new System.Drawing.Size(120, 33);
			this.MenuGlowne.TabIndex = 1;
			this.MenuGlowne.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuGlowne_MouseUp_1);

			// 
			// MenuKurs
			// 
			this.MenuKurs.BackColor = System.Drawing.Color.Transparent;
			this.MenuKurs.ForeColor = System.Drawing.Color.Transparent;
			this.MenuKurs.Location = new System.Drawing.Point(16, 555);
			this.MenuKurs.Name = "MenuKurs";
			this.MenuKurs.Size = new System.Drawing.Size(120, 32);
			this.MenuKurs.TabIndex = 2;
			this.MenuKurs.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MenuKurs_MouseUp);

			// 
			// RejestrWynikow
			// 
			this.RejestrWynikow.BackColor = System.Drawing.Color.Transparent;
			this.RejestrWynikow.ForeColor = System.Drawing.Color.Transparent;
			this.RejestrWynikow.Location = new System.Drawing.Point(272, 555);
			this.RejestrWynikow.Name = "RejestrWynikow";
			this.RejestrWynikow.Size = new System.Drawing.Size(120, 32);
			this.RejestrWynikow.TabIndex = 3;
			this.RejestrWynikow.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RejestrWynikow_MouseUp);

			// 
			// Logowanie
			// 
			this.Logowanie.BackColor = System.Drawing.Color.Silver;
			this.Logowanie.ForeColor = System.Drawing.Color.Transparent;
			this.Logowanie.Location = new System.Drawing.Point(400, 555);
			this.Logowanie.Name = "Logowanie";
			this.Logowanie.Size = new System.Drawing.Size(120, 32);
			this.Logowanie.TabIndex = 4;
			this.Logowanie.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Logowanie_MouseUp);

			// 
			// Pomoc
			// 
			this.Pomoc.BackColor = System.Drawing.Color.Silver;
			this.Pomoc.ForeColor = System.Drawing.Color.Transparent;
			this.Pomoc.Location = new System.Drawing.Point(528, 555);
			this.Pomoc.Name = "Pomoc";
			this.Pomoc.Size = new System.Drawing.Size(120, 32);
			this.Pomoc.TabIndex = 5;
			this.Pomoc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Pomoc_MouseUp);

			// 
			// ListaKursu
			// 
			this.ListaKursu.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListaKursu.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ListaKursu.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ListaKursu.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ListaKursu.ForeColor = System.Drawing.Color.Transparent;
			this.ListaKursu.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.ListaKursu.Location = new System.Drawing.Point(26, 104);
			this.ListaKursu.Name = "ListaKursu";
			this.ListaKursu.ScrollAlwaysVisible = true;
			this.ListaKursu.Size = new System.Drawing.Size(138, 416);
			this.ListaKursu.TabIndex = 6;
			this.ListaKursu.ItemHeight = 30;
			this.ListaKursu.SelectedIndexChanged += new System.EventHandler(this.ListaKursu_SelectedIndexChanged);

			// 
			// RozpocznijLekcje
			// 
			this.RozpocznijLekcje.BackColor = System.Drawing.Color.Silver;
			this.RozpocznijLekcje.ForeColor = System.Drawing.Color.Transparent;
			this.RozpocznijLekcje.Location = new System.Drawing.Point(685, 103);
			this.RozpocznijLekcje.Name = "Rozpocznij";
			this.RozpocznijLekcje.Size = new System.Drawing.Size(100, 33);
			this.RozpocznijLekcje.TabIndex = 7;
			this.RozpocznijLekcje.MouseUp += new System.Windows.Forms.MouseEventHandler(this.RozpocznijLekcje_MouseUp);
			
			Bitmap myBitmap = new Bitmap("Graphics/mapa belka.png");
			this.BackgroundImage = myBitmap;
			this.BackColor = System.Drawing.Color.White;

			 
			// 
			// Form1/Okno
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 600);
			this.MaximizeBox = false;
			// Kontrolki - na wierzch okna
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
							this.PanelPomoc, 
							this.UstGry,
							this.RadioZbitki,
							this.RadioLiterki,
							this.PanelGryStat,
							this.PanelGra,
							this.PanelStat,
							this.PanelOpisLek,
							this.PanelLog,
							this.PanelLekcjiPods,
							this.PanelLekcjiWprTekst,
							this.PanelLekcjiStatPo,
							this.PanelLekcjiStatPz,
							this.PanelLekcjiWpTekst,
							this.PanelMenuGlowne,
							this.RozpocznijLekcje,
							this.ListaKursu,
							this.Pomoc,
							this.Logowanie,
							this.RejestrWynikow,
							this.MenuKurs,
							this.MenuGlowne,
							this.MenuGry});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.KeyPreview = true;
			try
			{
				System.Drawing.Icon icon = new System.Drawing.Icon("Graphics/ico1.ico");
				this.Icon = icon;
			}
			catch { }
			this.Name = "Form1";
			this.Text = "Pisz Szybciej";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
			this.ResumeLayout(false);
		}
		#endregion
		
	}

}
