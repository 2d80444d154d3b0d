/*
 * Runs one typing lesson frame by frame. DrawPanel first moves the slide animations and the
 * current line forward, then repaints the five Form1 panels, each only while it is visible. The
 * offsets iWpisywanieX, iWpisaneX, iStatystykiX, iStatystyki2Y and iPodsumowanieY move 40 per
 * frame toward rest values, and most drawing waits until an offset sits exactly at that value.
 * bStart stays true while the lesson is typed. WyswietlPodsumowanie clears it after the last line,
 * which reverses the fades and, once the accuracy bar's gamma passes 0.95, slides the lesson
 * panels out and the summary in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
    //--------------FUNKCJE
    public partial class PanelLekcji
    {
        /// <summary>
        /// Reset on every frame while nothing of the first line is typed, so elapsed time counts
        /// from about the first typed key.
        /// </summary>
        public DateTime dtStart; //czas rozpoczecia
        /// <summary>
        /// Elapsed lesson time. PanelStatystykiPz refreshes it only while bStart is true; after
        /// that it stays frozen and feeds both the summary screen and the saved results.
        /// </summary>
        public TimeSpan ts;
        /// <summary>
        /// True while the lesson is being typed. WyswietlPodsumowanie clears it once, and that
        /// switches every panel into its ending animation.
        /// </summary>
        public bool bStart = true; //czy 1. podejscie do danej lekcji
        private StringBuilder sbDynamic;
        Font fontText = new Font("Courier New", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));


        //Animacje i przesuniecia
        public int iWpisywanieY = 130, iWpisywanieX = -800;
        /// <summary>
        /// Start values lie off-screen. ObslugaAnimacji brings each X offset to a rest value of 5
        /// and iStatystyki2Y and iPodsumowanieY to 132, and the drawing code tests for those exact
        /// values with ==.
        /// </summary>
        public int iWpisaneY = 180, iWpisaneX = 850;
        public int iStatystykiY = 490, iStatystykiX = -800;
        public int iStatystyki2Y = -345, iStatystyki2X = 640;
        /// <summary>
        /// clrTekst, clrTekstDolny and clrTekstStatystyka fade by 5 per channel each frame.
        /// ObslugaNapisu resets the lower two to white, so each finished line fades in again.
        /// </summary>
        public Color clrTekst = Color.FromArgb(76, 173, 218); private Color clrTekstDolny = Color.FromArgb(76, 173, 218), clrTekstStatystyka = Color.FromArgb(76, 173, 218);
        /// <summary>
        /// Re-created for each grid line in PanelWpisane, with the previous pen disposed first.
        /// </summary>
        private Pen penPulse;
        public int iPodsumowanieY = -345, iPodsumowanieX = 25;

        //Obslugiwanie i wykonywanie lekcji
        public int iNastepnyZnak = 0, iKolejnaLinijka = 0;
        public int iSzybkoscNaciskania = 0, iLicznikNacisniec = 0;
        /// <summary>
        /// Whole-lesson totals. Accuracy is 100*(all+1-errors)/(all+1), where the +1 keeps the
        /// divisor above zero: 0 presses give 100, and 99 presses with 10 errors give 90.
        /// </summary>
        public int iLiczbaBledow=0, iLiczbaWszystkich=0;
        /// <summary>
        /// Per-line counterparts, reset when ObslugaNapisu moves to the next line; their ratio
        /// becomes that line's error percent.
        /// </summary>
        public int iLiczbaBledowLokalne=0, iLiczbaLokalne=0;
        /// <summary>
        /// iProcentTrafienTemp is the animated percentage of the newest finished line. iNumerProbki
        /// is how many entries of iStatystykaSzybkosci the summary plots.
        /// </summary>
        public int iProcentTrafienTemp = 0, iNumerProbki = 0;
        /// <summary>
        /// Grey levels from 0 to 255. They dim while typing and brighten after the end.
        /// </summary>
        public int iPulseSiatka = 255, iPulseStatystyki2 = 255;
        /// <summary>
        /// Speed samples for the summary graph, each drawn as a bar of value/5 pixels.
        /// </summary>
        public int[] iStatystykaSzybkosci;
        /// <summary>
        /// Per-line error percent, 100*errors/presses, set when a line is finished. It is shown as
        /// 100 minus the value, so the constructor's starting 100 shows as 0%.
        /// </summary>
        public int[] iStatystykaTrafien;
        /// <summary>
        /// iBledneKlawisze holds key codes of wrong presses, read from index 1 through
        /// iLiczbaBledow. WyswietlPodsumowanie folds them into iBledneKlawiszeLicz pairs of {key
        /// code, count}, with iLiczbaZnakow pairs in use.
        /// </summary>
        public int[] iBledneKlawisze; public int[][] iBledneKlawiszeLicz;
        /// <summary>
        /// When set, PanelWprowadz draws the whole target line in red instead of clrTekst.
        /// </summary>
        public bool bError=false;
        public int iLiczbaZnakow=0;

        //Obrazy i gabaryty
        Bitmap bmpStatystyki = new Bitmap("Graphics/ramka3.png");
        Bitmap bmpStatystyki2 = new Bitmap("Graphics/ramka4.png");
        /// <summary>
        /// Every panel is cleared to this colour at the start of each frame.
        /// </summary>
        public Color clrTlo = Color.FromArgb(0, 137, 202);       
        /// <summary>
        /// Lays out the two bars of PanelLekcjiStatPo and sizes the arrays: 100 line or sample
        /// slots, 1000 wrong-key slots and 100 distinct-key pairs.
        /// </summary>
        public PanelLekcji(Form1 f1)
        {
           
            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.Left=8;
            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.Top=30;
            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.Height=400;
            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.Width=70;
            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.strTitle = f1.stringi.strPodpowiedzi[1];
            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.strAfterValue = f1.stringi.strPodpowiedzi[2];
            // The multiplier 5 here matches the division by 5 in PanelStatystykiPo.
            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.fMultiplikator = 5;

            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Left=85;
            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Top = 30;
            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Height =400;
            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Width = 70;
            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.bAlignLeft=false;
            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.strTitle =f1.stringi.strPodpowiedzi[3];
            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.strAfterValue = f1.stringi.strPodpowiedzi[4];
            
            penPulse=new Pen(Color.GreenYellow, 4);
            sbDynamic = new StringBuilder(100, 100);
            iStatystykaSzybkosci = new int[100];
            iStatystykaTrafien = new int[100];
            iBledneKlawisze = new int[1000];
            // Each pair is {key code, count}.
            iBledneKlawiszeLicz = new int[100][]; for (int i = 0; i < 100; i++) iBledneKlawiszeLicz[i] = new int[2];
            //Zeruj statystyki
            for (int i = 0; i < 100; i++) iStatystykaTrafien[i] = 100;
        }

        /// <summary>
        /// Animation and line bookkeeping run before any painting, so each panel draws offsets and
        /// counters from this same frame. ts, though, is refreshed later in PanelStatystykiPz, so
        /// WyswietlPodsumowanie saves the time measured on the previous frame.
        /// </summary>
        public void DrawPanel(Form1 f1)
        {
            ObslugaAnimacji(f1);
            ObslugaNapisu(f1);
            PanelWprowadz(f1);          
            PanelWpisane(f1);
            PanelStatystykiPz(f1);
            PanelStatystykiPo(f1); 
            PanelPodsumowanie(f1);            
        }

        /// <summary>
        /// Starting from -800, an X offset reaches 0 after 20 steps of 40 and goes to 40 on the
        /// 21st, which is clamped to 5. iWpisaneX goes from 850 to 10 in 21 steps and reaches 5 on
        /// the 22nd.
        /// </summary>
        private void ObslugaAnimacji(Form1 f1)
        {
            int krok = 40;//zwieksz do testu
            if (bStart)
            {
                if (iWpisywanieX < 5)
                    iWpisywanieX += krok;
                if (iWpisaneX > 5)
                    iWpisaneX -= krok;

                if (iStatystykiX < 5)
                    iStatystykiX += krok;
                // Needs an exact 5, which holds only because the clamp below sets it.
                if (iStatystykiX == 5)
                    if (iStatystyki2Y < 132)
                        iStatystyki2Y += krok;

                // The clamps land each offset exactly on its rest value. For example,
                // iStatystyki2Y runs -345, ..., 95, 135, and 135 is clamped to 132.
                if (iWpisywanieX > 5) iWpisywanieX = 5;
                if (iWpisaneX < 5) iWpisaneX = 5;
                if (iStatystykiX > 5) iStatystykiX = 5;
                if (iStatystyki2Y > 132) iStatystyki2Y = 132;
            }
            else
            { 
              //wylacz statystyki jezeli zakonczono
              if (f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.fGamma > 0.95f)
              {                  
                  //zjezdza podsumowanie,czas miniony,statystyki
                  if (iStatystyki2Y > -345) iStatystyki2Y -= krok;
                  // The ending runs in stages. First the lower statistics panel moves up from 132
                  // to -348. Then the lesson panels slide apart, and iStatystykiX goes from 5 to
                  // -835 in 21 steps, which passes the -800 test below.
                  if (iStatystyki2Y <= -345) 
                  {
                      f1.PanelLekcjiStatPo.Hide();
                      if (iWpisywanieX > -800) iWpisywanieX -= krok;
                      if (iWpisaneX < 850) iWpisaneX += krok;
                      if (iStatystykiX > -800) iStatystykiX -= krok;
                  }
                  // Only once all panels are off-screen are they hidden and the summary lowered.
                  // iPodsumowanieY rises from -345 to 95 in 11 steps; the 12th gives 135, which is
                  // clamped to 132, the value PanelPodsumowanie waits for.
                  if (iStatystykiX < -800)
                  {
                      f1.PanelLekcjiWprTekst.Hide();
                      f1.PanelLekcjiWpTekst.Hide();
                      f1.PanelLekcjiStatPz.Hide();
                      if (iPodsumowanieY < 130) iPodsumowanieY += krok;
                      if (iPodsumowanieY > 132) iPodsumowanieY = 132;
                  }
              }
            }
            return;
        }

        /// <summary>
        /// Rebuilds f1.sb on every frame as the typed prefix of the current line: the full line
        /// minus everything from iNastepnyZnak on. With iNastepnyZnak 3 and the line "abcdef", it
        /// holds "abc".
        /// </summary>
        private void ObslugaNapisu(Form1 f1)
        {
            //Ustaw do tekstu
            if (f1.sb.Length > 0) f1.sb.Remove(0, f1.sb.Length);
            f1.sb.Insert(0, f1.stringi.strTrescLekcji[f1.iWybranaLekcja][iKolejnaLinijka]);
            
            if ((f1.sb.Length - iNastepnyZnak) > 0)
                f1.sb.Remove(iNastepnyZnak, f1.sb.Length - iNastepnyZnak);
            
            //Jezeli koniec tekstu    
            if (iNastepnyZnak == f1.stringi.strTrescLekcji[f1.iWybranaLekcja][iKolejnaLinijka].Length)
            {
                    //natychmiast liczy procent trafien
                    iStatystykaTrafien[iKolejnaLinijka] = 100 * iLiczbaBledowLokalne / iLiczbaLokalne;
                    //dopoki sa zdania wyswietlaj kolejne
                    if (iKolejnaLinijka < 15 && f1.stringi.strTrescLekcji[f1.iWybranaLekcja][iKolejnaLinijka + 1] != null)
                    {
                        // Reached only while the index is below 15 and the next entry is not null,
                        // so at most 16 lines (0 to 15) are typed.
                        iKolejnaLinijka++;
                        iNastepnyZnak = 0;
                        iLiczbaBledowLokalne = 0;
                        iLiczbaLokalne = 0;
                        // White restarts the fade in PanelWpisane for the finished line and its
                        // percentage. The percentage count-up restarts from 0.
                        clrTekstDolny = Color.FromArgb(255, 255, 255);
                        clrTekstStatystyka = Color.FromArgb(255, 255, 255);
                        iProcentTrafienTemp = 0;
                    }
                    else
                    {                   
                            // After the last line this branch runs on every frame, and the last
                            // line's error percent is recomputed each time. The summary chart
                            // reads that value at index iKolejnaLinijka.
                            WyswietlPodsumowanie(f1);
                            return;                      
                    }
            }
        }

        /// <summary>
        /// Ends the lesson: counts the wrong keys for the summary, then writes the results that
        /// the summary shows into the picked learner's fields (iMnoznik fields a lesson from field
        /// 10) and saves the learner list. ObslugaNapisu calls it on every frame after the last
        /// line; only the first call, while bStart is still set, does the work.
        /// </summary>
        public void WyswietlPodsumowanie(Form1 f1)
        {
            if (!bStart) return;
            bStart = false;

            // Builds the distinct-key table by linear search. For example, wrong keys 'a', 's',
            // 'a' give {'a',2} and {'s',1}, with iLiczbaZnakow 2.
            iLiczbaZnakow = 0;
            for (int i = 1; i <= iLiczbaBledow; i++)
            {
                int j = 0;
                while (j < iLiczbaZnakow && iBledneKlawiszeLicz[j][0] != iBledneKlawisze[i]) j++;
                // A key not seen yet takes the next free slot with a zero count, which the
                // increment below raises to 1.
                if (j == iLiczbaZnakow)
                {
                    iBledneKlawiszeLicz[j][0] = iBledneKlawisze[i];
                    iBledneKlawiszeLicz[j][1] = 0;
                    iLiczbaZnakow++;
                }
                iBledneKlawiszeLicz[j][1]++;
            }

            // strDane is the picked user's row inside strDaneUserow, so the writes below change
            // the same list that ZapiszXML saves.
            string[] strDane = f1.stringi.strDaneUserow[f1.PanelLog.iIndex];
            // Lessons are numbered from 1, so b is zero-based. With an iMnoznik of 6, lesson 3
            // starts at field 10+2*6=22.
            int b = f1.iWybranaLekcja - 1;
            int iPole = 10 + b * f1.iMnoznik;
            // Letters mode keeps accuracy and wrong keys at 12 and 13, clusters mode at 14 and 15.
            int iTryb = f1.RadioZbitki.bAktive ? 4 : 2;
            int iCzas = (int)ts.TotalSeconds;
            int iQnt = 100 * (iLiczbaWszystkich + 1 - iLiczbaBledow) / (iLiczbaWszystkich + 1);
            // Presses per minute: 150 presses in 90 s give 100. Convert.ToInt16 rounds the double
            // to the nearest integer, and ties go to the even one.
            int iSzyb = Convert.ToInt16(iLiczbaWszystkich * 60 / ts.TotalSeconds);
            StringBuilder sbBledy = new StringBuilder();
            // Each entry is written as key(count) followed by a space, giving for example "a(2)
            // s(1) "; the Trim below drops the trailing space.
            for (int i = 0; i < iLiczbaZnakow; i++)
                sbBledy.Append(Convert.ToChar(iBledneKlawiszeLicz[i][0]) + "(" + iBledneKlawiszeLicz[i][1] + ") ");

            // Per-lesson fields: seconds at iPole, speed at iPole+1, then accuracy and the
            // wrong-key list at iPole+iTryb and the field after it.
            strDane[iPole] = iCzas.ToString();
            strDane[iPole + 1] = iSzyb.ToString();
            strDane[iPole + iTryb] = iQnt.ToString();
            strDane[iPole + iTryb + 1] = sbBledy.ToString().Trim();
            // Fields 2 and 3 hold the latest speed and accuracy. Field 1 holds the highest lesson
            // number reached and is raised, never lowered. Field 5 is the running total of
            // seconds.
            strDane[2] = iSzyb.ToString();
            strDane[3] = iQnt.ToString();
            if (Convert.ToInt16(strDane[1]) < b + 1) strDane[1] = (b + 1).ToString();
            strDane[5] = (Convert.ToInt32(strDane[5]) + iCzas).ToString();
            // Writes out the whole user list, not only this row.
            f1.stringi.ZapiszXML(f1.strStart + "/Data/userlist.xml", f1.stringi.strDaneUserow);
        }

        //wprowadzany tekst
        private void PanelWprowadz(Form1 f1)
        {
            
            //sprawdz            
            if (f1.PanelLekcjiWprTekst.Visible==true)
            {
                // Paints through the panel's GetDC graphics and ends with DrawDC, the same pattern
                // every panel method here follows.
                Graphics dc = f1.PanelLekcjiWprTekst.GetDC();
                dc.Clear(clrTlo);
                f1.PanelLekcjiWprTekst.Draw(iWpisywanieX);//jezeli zjezda to w wersji cienia
                // Text appears only once the panel has slid exactly to 5.
                if (iWpisywanieX == 5)
                {
                    f1.PanelLekcjiWprTekst.iLicznik = iNastepnyZnak;
                    //jezeli tekst lekcji przylazl do docelowej pozycji to pokaz
                    SolidBrush br1 = new SolidBrush(clrTekst);
                    // While typing, each channel of the colour above 5 drops by 5 per frame. From
                    // (76,173,218), blue falls to 3 after 43 frames, which ends both the fade and
                    // the fLicznik rise.
                    if (clrTekst.B > 5 && bStart)
                    //ra, ga, ba sa zmyslnie  dobrane. zmiana odcienia podczesy pisania(za szybko)
                    {
                        clrTekst = Color.FromArgb(
                            clrTekst.R > 5 ? clrTekst.R - 5 : clrTekst.R,
                            clrTekst.G > 5 ? clrTekst.G - 5 : clrTekst.G,
                            clrTekst.B > 5 ? clrTekst.B - 5 : clrTekst.B);

                        //zwieksz gamme na pasku qnt trafien
                        if (f1.PanelLekcjiWprTekst.fLicznik<1)
                            f1.PanelLekcjiWprTekst.fLicznik += 0.02f;
                    }
                    else//zjezda lekcja
                        if (!bStart && clrTekst.R < 245)
                        {
                            // After the end, the text turns grey: R+10 is copied into all three
                            // channels until R reaches 245 or more.
                            clrTekst = Color.FromArgb(clrTekst.R + 10, clrTekst.R + 10, clrTekst.R + 10);
                            //zmniejszaj gamme            
                            if (f1.PanelLekcjiWprTekst.fLicznik > 0.05)
                                f1.PanelLekcjiWprTekst.fLicznik -= 0.05f;
                        }
                    // The full line is drawn first, then the typed prefix in aqua at the same
                    // point. Courier New is monospaced, so the prefix covers exactly the
                    // characters already typed.
                    if (!bError)
                        dc.DrawString(f1.stringi.strTrescLekcji[f1.iWybranaLekcja][iKolejnaLinijka], fontText, br1, 40, 10);
                    else
                        dc.DrawString(f1.stringi.strTrescLekcji[f1.iWybranaLekcja][iKolejnaLinijka], fontText, Brushes.Red, 40, 10);
            
                    // After the end no overlay is drawn, so the whole line shows in the greying
                    // colour.
                    if (bStart)
                        dc.DrawString(f1.sb.ToString(), fontText, Brushes.Aqua, 40, 10);
                    br1.Dispose();
                }
                f1.PanelLekcjiWprTekst.DrawDC();
                return;
            }
        }

        //wpisany tekst i statystyki miejsc
        private void PanelWpisane(Form1 f1)
        {
            // Lists the finished lines with a percentage column at x 540, row i at y 15+20i, over
            // a grid of 14 lines.
            if (f1.PanelLekcjiWpTekst.Visible == true)
            {
                Graphics dc = f1.PanelLekcjiWpTekst.GetDC();
                dc.Clear(clrTlo);  
                f1.PanelLekcjiWpTekst.Draw(iWpisaneX);
                // Tests iWpisywanieX, which reaches 5 one frame before iWpisaneX does.
                if (iWpisywanieX == 5)
                {
                    SolidBrush bgtxt = new SolidBrush(clrTekstDolny);
                    if (bStart)
                    {
                        if (clrTekstDolny.B > 5)
                            clrTekstDolny = Color.FromArgb(
                                clrTekstDolny.R > 5 ? clrTekstDolny.R - 5 : clrTekstDolny.R,
                                clrTekstDolny.G > 5 ? clrTekstDolny.G - 5 : clrTekstDolny.G,
                                clrTekstDolny.B > 5 ? clrTekstDolny.B - 5 : clrTekstDolny.B);
                        else
                            if (iKolejnaLinijka > 0)
                            {    //zmiana koloru statystyki w dol
                                // Once the lower text has faded, the statistic colour moves 5 per
                                // frame toward a colour set by the previous line's error percent:
                                // red toward err*2.55, green toward 128-err*1.28, blue fixed at
                                // 100. With 20% errors the targets are 51 and 102, so from white R
                                // stops at 50 and G at 100.
                                if (clrTekstStatystyka.R > Convert.ToInt16(iStatystykaTrafien[iKolejnaLinijka - 1] * 2.55))
                                    clrTekstStatystyka = Color.FromArgb(clrTekstStatystyka.R - 5, clrTekstStatystyka.G, 100);
                                if (clrTekstStatystyka.G > 128 - Convert.ToInt16(iStatystykaTrafien[iKolejnaLinijka - 1] * 1.28))
                                    clrTekstStatystyka = Color.FromArgb(clrTekstStatystyka.R, clrTekstStatystyka.G - 5, 100);
                            }
                    }
                    else
                        if (clrTekstDolny.R < 245)
                            clrTekstDolny = Color.FromArgb(clrTekstDolny.R + 10, clrTekstDolny.R + 10, clrTekstDolny.R + 10);

                    //Przyspieszany wzrost statystyki trafien w aktualnej linii
                    if (iKolejnaLinijka > 0)
                    {
                        // The percentage counts up by 5 per frame toward the line's accuracy once
                        // the average of R and G drops below 250. For 87% it shows 0, 5, ..., 85,
                        // then 90, which is clamped to 87.
                        if ((clrTekstStatystyka.R + clrTekstStatystyka.G) / 2 < 250 &&
                            iProcentTrafienTemp < (100 - iStatystykaTrafien[iKolejnaLinijka - 1])) iProcentTrafienTemp += 5;
                        if (iProcentTrafienTemp > (100 - iStatystykaTrafien[iKolejnaLinijka - 1])) iProcentTrafienTemp = 100 - iStatystykaTrafien[iKolejnaLinijka - 1];
                    }

                    SolidBrush bgtxt2 = new SolidBrush(clrTekstStatystyka);
                    // Rows cover only finished lines, 0 to iKolejnaLinijka-1. The newest row uses
                    // the fading colours and older rows black.
                    for (int i = 0; i < iKolejnaLinijka; i++)
                    {
                        if (bStart)//trafienia i statystyka kolorowa
                        {
                            if (i == (iKolejnaLinijka - 1))
                                dc.DrawString(f1.stringi.strTrescLekcji[f1.iWybranaLekcja][i], fontText, bgtxt, 20f, 15 + i * 20);
                            else
                                dc.DrawString(f1.stringi.strTrescLekcji[f1.iWybranaLekcja][i], fontText, Brushes.Black, 20f, 15 + i * 20);

                            if (i == (iKolejnaLinijka - 1))//qnt trafien
                                dc.DrawString(iProcentTrafienTemp.ToString() + "%", fontText, bgtxt2, 540, 15 + i * 20);
                            else
                            {                               
                                // Older results get a fixed colour from the error percent: 0%
                                // errors gives (0,128,0) and 100% gives (255,0,0).
                                SolidBrush br = new SolidBrush(Color.FromArgb(
                                   Convert.ToInt16((iStatystykaTrafien[i] * 2.55)),
                                   128 - Convert.ToInt16((iStatystykaTrafien[i] * 1.28)), 0));    
                       
                                dc.DrawString((100 - iStatystykaTrafien[i]) + "%", fontText,br,540, 15 + i * 20);
                                br.Dispose();
                            }
                        }
                        else//trafienia i statystyka szara
                        {
                            // After the end, every row and its percentage use the greying
                            // clrTekstDolny.
                            dc.DrawString(f1.stringi.strTrescLekcji[f1.iWybranaLekcja][i], fontText, bgtxt, 20f, 15 + i * 20);
                            dc.DrawString((100 - iStatystykaTrafien[i]) + "%", fontText, bgtxt, 540, 15 + i * 20);
                        }
                    }
                    // iPulseSiatka changes once per grid line, so 14 times a frame: down to 99
                    // while typing, and up by 5 to at least 250 after the end. PanelStatystykiPz
                    // uses the same level for its labels.
                    for (int i = 0; i < 14; i++)//siatka pulsujaca
                    {
                        if (bStart)
                        { if (iPulseSiatka >= 100) iPulseSiatka--; }
                        else
                        { if (iPulseSiatka < 250) iPulseSiatka += 5; }
                        // Disposing the old pen before making a new one means only one pen is held
                        // at a time.
                        penPulse.Dispose();
                        penPulse = new Pen(Color.FromArgb(iPulseSiatka, iPulseSiatka, iPulseSiatka), 1);
                        Point pt1 = new Point(10, 12 + i * 20), pt2 = new Point(580, 12 + i * 20);
                        dc.DrawLine(penPulse, pt1, pt2);
                    }

                    bgtxt2.Dispose();
                    bgtxt.Dispose();
                }
                else
                    iProcentTrafienTemp = 0;
                f1.PanelLekcjiWpTekst.DrawDC();
                return;
            }
        }

        //statystyki miejsca z melodia i licznikiem milisekund
        private void PanelStatystykiPz(Form1 f1)
        {
            // Shows the prompt before typing starts, then the elapsed time and the press count.
            if (f1.PanelLekcjiStatPz.Visible == true)
            {
                if (!f1.PanelLekcjiStatPz.bCreated)
                    f1.PanelLekcjiStatPz.Draw();

                Graphics dc = f1.PanelLekcjiStatPz.GetDC();
                dc.Clear(clrTlo);
                // The frame image slides with iStatystykiX, and the labels appear only when it
                // rests at 5.
                dc.DrawImageUnscaled(bmpStatystyki, iStatystykiX, 0);
                //Licznik i statystyki
                if(iStatystykiX == 5)
                {
                    f1.PanelLekcjiStatPz.Draw();
                    //Podpisy i liczniki
                    if(bStart)
                    {
                        SolidBrush br = new SolidBrush(Color.FromArgb(iPulseSiatka, iPulseSiatka, iPulseSiatka));
                    // Before the first character of the first line, dtStart is reset on every
                    // frame, so the clock starts with the first typed key.
                    if(iKolejnaLinijka == 0 && iNastepnyZnak == 0)
                    {
                        //Rysuj napisy
                        dc.DrawString(f1.stringi.strPodpowiedzi[5] + " " + f1.stringi.strPodpowiedzi[6], fontText, br, 10, 5);

                        //Wystartuj zegar
                        dtStart = DateTime.Now;
                    }
                    else
                    {      //Wyswietlaj statystyki

                            //Pobierz
                            DateTime dtKoniec = DateTime.Now;
                            // ts is computed only here, so it freezes when the lesson ends.
                            // ts.Minutes and ts.Seconds show the time components, so 95 s appears
                            // as 1 min, 35 s.
                            if (bStart) ts =
                                dtKoniec.Subtract(dtStart);//zmienna klasowa
                            //Rysuj
                             dc.DrawString(f1.stringi.strPodpowiedzi[5] +" " + f1.stringi.strPodpowiedzi[7], fontText, br, 10, 3);

                            // This label brightness falls by 5 per frame down to 100 and then
                            // holds.
                            if (iPulseStatystyki2 > 100) iPulseStatystyki2 -= 5;
                            //czas wpisywania
                            SolidBrush br2 = new SolidBrush(Color.FromArgb(iPulseStatystyki2, iPulseStatystyki2, iPulseStatystyki2));
                            dc.DrawString(f1.stringi.strPodpowiedzi[8] + " "+ts.Minutes + " min, " + ts.Seconds + " s", fontText, br2, 10,20);
                            //liczba nacisnietych
                            dc.DrawString(f1.stringi.strPodpowiedzi[9] + " " + iLiczbaWszystkich, fontText, br2, 10, 33);
                        br2.Dispose();
                    }
                    br.Dispose();
                    }
                }
                f1.PanelLekcjiStatPz.DrawDC();
                return;
            }
        }

        //statystki miejsca z czasem wpisywania i ilosci nacisniec
        private void PanelStatystykiPo(Form1 f1)
        {
            // Drives the two bar meters. There is an intro that dims them and sweeps accuracy up,
            // then live values while typing, and after the end a sweep down and a gamma rise.
            if (f1.PanelLekcjiStatPo.Visible == true)
            {
                   //----Ekran statystyk dolny
                if (!f1.PanelLekcjiStatPo.bCreated)
                {
                    f1.PanelLekcjiStatPo.BringToFront();
                    f1.PanelLekcjiStatPo.Draw();
                }
                Graphics dc = f1.PanelLekcjiStatPo.GetDC();
                dc.Clear(clrTlo);
                // The image is drawn at iStatystyki2Y-115, so at the rest value 132 its top is at
                // y 17.
                dc.DrawImageUnscaled(bmpStatystyki2, 0, iStatystyki2Y-115);
                //Licznik i statystyki
                if (iStatystyki2Y == 132)
                {
                    //Wlacz suwaki
                    if (!f1.PanelLekcjiStatPo.bVisible)
                        f1.PanelLekcjiStatPo.SetVisible(true);
                    f1.PanelLekcjiStatPo.Draw();

                    if (bStart)
                    {
                        // While typing, gamma first drops by 0.1 per frame until it is 0.5 or
                        // less, with both bars held at 0.
                        if (f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.fGamma > 0.5f)
                        {
                            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.fGamma -= 0.1f;
                            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.fGamma -= 0.1f;

                            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Draw(0,50);
                            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.Draw(0,50);
                        }
                        else
                        {
                            //Zwieksz procenty
                            if (f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.iPrc < 80)
                            {
                                // The accuracy bar then sweeps up 20 points per frame until iPrc
                                // reaches 80. After that it shows the live whole-lesson accuracy.
                                f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Draw(f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.iPrc += 20, 50);
                            }
                            else
                            {
                                int i = (100 * (iLiczbaWszystkich + 1 - iLiczbaBledow) / (iLiczbaWszystkich + 1));
                                f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Draw(i, 50);
                            }

                            int iSzybk = iSzybkoscNaciskania / 5;
                            f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.Draw(iSzybk, 50);
                        }
                    }
                    else
                    {
                        //Zmniejsz procenty a zwieksz jasnosc wyswietlacza
                        if (f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.iPrc > 20)
                        {
                            // After the end, accuracy sweeps down 20 per frame until iPrc is 20 or
                            // less.
                            f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Draw(f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.iPrc -= 20, 50);
                        }
                        else
                        {    
                              // Then gamma rises by 0.05 per frame. ObslugaAnimacji waits for it
                              // to pass 0.95 before moving any panel, so this fade-back gates the
                              // whole ending sequence.
                              if (f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.fGamma < 0.95)
                              {                         
                                  f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.fGamma += 0.05f;
                                  f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.fGamma += 0.05f;

                                  f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Draw(0, 50);
                                  f1.PanelLekcjiStatPo.CyfrowyPasekSzybkosc.Draw(0, 50);
                              }
                        }
                    }
                }
                else
                    //Wylacz suwaki zegary - zabiera procek
                    f1.PanelLekcjiStatPo.SetVisible(false);
                f1.PanelLekcjiStatPo.DrawDC();
                return;
            }
        }
        
        //ekran podsumowania
        private void PanelPodsumowanie(Form1 f1)
        {
            // Paints the final summary once PanelLekcjiPods has been lowered exactly to 132.
            if (f1.PanelLekcjiPods.Visible)
            {
                Graphics dc = f1.PanelLekcjiPods.GetDC();
                dc.Clear(clrTlo);
                f1.PanelLekcjiPods.Draw(iPodsumowanieY);

                if (iPodsumowanieY == 132)
                {
                    if (iPulseStatystyki2 > 100) iPulseStatystyki2 -= 10;
                    Brush foreB = Brushes.Gold;
                    dc.DrawString(f1.stringi.strPodpowiedzi[16] + " "+ f1.stringi.strDaneUserow[f1.PanelLog.iIndex][0], fontText, foreB, 400, 20);
                    dc.DrawString(f1.stringi.strPodpowiedzi[8] + " " + ts.Minutes + " min, " + ts.Seconds + " s", fontText, foreB, 5, 20);
                    // The same formula as the live accuracy bar and the saved value.
                    int iQnt = 100 * (iLiczbaWszystkich + 1 - iLiczbaBledow) / (iLiczbaWszystkich + 1);
                    dc.DrawString(f1.stringi.strPodpowiedzi[10] + " " + iQnt, fontText, foreB, 5, 40);
                    dc.DrawString(f1.stringi.strPodpowiedzi[11], fontText, foreB, 5, 60);

                    //ujednolicenie
                    int ixO = 10, iyO = 210, iRozmiarPrety = 30;
                    Pen pen = Pens.Gray;
                    // The chart draws one 30 px bar per line, including the last line
                    // iKolejnaLinijka. Each bar rises from y 210 with a height equal to the line's
                    // accuracy in pixels, so a 90% line stands 90 px tall.
                    dc.DrawLine(pen, new Point(ixO, iyO), new Point(ixO, 120));
                    dc.DrawLine(pen, new Point(ixO, iyO), new Point(400, iyO));
                    //qnt trafienia rysuj prawidlowe w zawsze dodatuie
                    for (int i = 0; i <= iKolejnaLinijka; i++)
                    { 
                        //rysuj pionowo wykres ze skladowych
                        dc.FillRectangle(Brushes.Yellow, ixO + i * iRozmiarPrety, iyO - (100-iStatystykaTrafien[i]), iRozmiarPrety, 100 - iStatystykaTrafien[i]);
                        dc.DrawRectangle(Pens.Silver, ixO + i * iRozmiarPrety, iyO - (100-iStatystykaTrafien[i]), iRozmiarPrety, 100 - iStatystykaTrafien[i]);
                    }
                    // Percent labels sit at y 200, just inside the bottom of each bar.
                    for (int i = 0; i <= iKolejnaLinijka; i++)
                        dc.DrawString((100 - iStatystykaTrafien[i]).ToString() + "%", f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Font, Brushes.Gray,
                            ixO + i * iRozmiarPrety+5, 200); 

                    dc.DrawString(f1.stringi.strPodpowiedzi[15], fontText, foreB, 400, 60);

                    for (int i = 0; i < iLiczbaZnakow; i++)
                    {
                        //zrzutuj na wartosc klawiatury
                        StringBuilder sb = new StringBuilder("0");
                        // Turns the stored key code into a one-character string.
                        sb[0] = Convert.ToChar(iBledneKlawiszeLicz[i][0]);

                        // Entries fill columns of 10: entry i goes to column i/10 (70 px apart)
                        // and row i%10 (15 px apart), so entry 12 sits at (510, 110).
                        int iOffWiersz = i / 10, iOffKolumn = (i - iOffWiersz * 10);
                        dc.DrawString("\'" + sb + "\'" + "(" + iBledneKlawiszeLicz[i][1] + ")",
                            fontText, foreB, 440 + iOffWiersz * 70, 80 + iOffKolumn * 15);
                    }

                    //dodatkowe statystyki
                    dc.DrawString(f1.stringi.strPodpowiedzi[9]+" " + iLiczbaWszystkich, fontText, foreB, 5, 230);
                    
                    //szybkosc pisania
                    Double dSzyb = Convert.ToInt16(iLiczbaWszystkich * 60 / ts.TotalSeconds);
                    // ts is frozen and the rounding matches WyswietlPodsumowanie, so this figure
                    // equals the saved speed.
                    dc.DrawString(f1.stringi.strPodpowiedzi[13]+" " + dSzyb + " " + f1.stringi.strPodpowiedzi[2], fontText, foreB, 5, 250);

                    //Podsumowanie klawiszy z wykresem
                    ixO = 10; iyO = 400; iRozmiarPrety = 10;
                    // Speed graph: 10 px bars, each sample/5 pixels tall, rising from y 400.
                    dc.DrawLine(pen, new Point(ixO, iyO), new Point(ixO, 300));
                    dc.DrawLine(pen, new Point(ixO, iyO), new Point(510, iyO));
                    for (int i = 0; i < iNumerProbki; i++)
                    {
                        // Draws at most 71 bars, and the last one starts at x 710.
                        if (i * iRozmiarPrety > 700) break;
                        //rysuj pionowo wykres ze skladowych
                        dc.FillRectangle(Brushes.Gold, ixO + i * iRozmiarPrety, iyO - iStatystykaSzybkosci[i] / 5, iRozmiarPrety, iStatystykaSzybkosci[i] / 5);
                        dc.DrawRectangle(Pens.Silver, ixO + i * iRozmiarPrety, iyO - iStatystykaSzybkosci[i] / 5, iRozmiarPrety, iStatystykaSzybkosci[i] / 5);
                    }
                    dc.DrawString(f1.stringi.strPodpowiedzi[14], fontText, foreB, 5, 270);
                    // Value labels go under every second bar.
                    for (int i = 0; i < iNumerProbki; i +=2)
                     
                            dc.DrawString(iStatystykaSzybkosci[i].ToString(), f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia.Font, foreB, (ixO + i * iRozmiarPrety), iyO + 5); 
                }
                f1.PanelLekcjiPods.DrawDC();
            }
        }
    }
}
