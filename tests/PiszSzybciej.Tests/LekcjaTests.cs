/*
 * Exercises the course menu and the lesson screen. OknoKursu adds and picks learner Ala and opens
 * the course menu. PrzepiszLekcje waits until typing is unlocked, types one wrong key and then
 * every line, and returns the key count. The facts check the lesson text built from allowed
 * letters, the summary and where it lands in the learner record, the sliding lesson description,
 * the course list bounds, speed sampling and the gauge drawing.
 */
using System;
using System.Drawing;
using System.Linq;
using Pisanie_Bezwzrokowe;
using Xunit;

namespace PiszSzybciej.Tests
{
	public class LekcjaTests
	{
		static Form1 OknoKursu()
		{
			Form1 f1 = Pomocnik.NoweOkno();
			Pomocnik.DodajUcznia(f1, "Ala");
			f1.PanelLog.ListaUserow.SelectedIndex = 0;
			Pomocnik.Kliknij(f1.MenuKurs);
			Assert.Equal((int)Okna.MENU_KURS, f1.iAktywneOkno);
			return f1;
		}

		/// <summary>
		/// Types the whole lesson: one wrong key first, then every line right. The clock is set a
		/// minute back once it runs, so that the figures are those of a one-minute lesson.
		/// </summary>
		static int PrzepiszLekcje(Form1 f1, char cBledny)
		{
			Pomocnik.CzekajNaLekcje(f1);
			// The lesson's lines end at the first null entry.
			string[] strLinie = f1.stringi.strTrescLekcji[f1.iWybranaLekcja].TakeWhile(s => s != null).ToArray();
			Pomocnik.Klawisz(f1, cBledny);
			Pomocnik.Klawisz(f1, strLinie[0][0]);
			// dtStart is moved only after the first right key, once the lesson clock runs.
			f1.varEkranLekcji.dtStart = DateTime.Now.AddSeconds(-60);
			Pomocnik.Pisz(f1, string.Concat(strLinie).Substring(1));
			// Every character of the text plus the one wrong key, e.g. 100 characters give 101
			// keys.
			return string.Concat(strLinie).Length + 1;
		}

		[Fact]
		public void LekcjaLiterekKonczySiePodsumowaniemIZapisemWynikow()
		{
			Form1 f1 = OknoKursu();
			// The non-empty entries match the five lessons counted at start.
			Assert.Equal(5, f1.ListaKursu.Items.Cast<string>().Count(s => s != ""));
			Assert.False(f1.ListaKursu.bZaliczone[0]);
			f1.ListaKursu.SelectedIndex = 1;
			Pomocnik.Kliknij(f1.RozpocznijLekcje);
			Assert.Equal((int)Okna.LEKCJA, f1.iAktywneOkno);
			// List index 1 opens lesson 2, so lesson numbers are the list index plus one.
			Assert.Equal(2, f1.iWybranaLekcja);

			string[] strLinie = f1.stringi.strTrescLekcji[2];
			Assert.Same(f1.stringi.strNowaLekcja, f1.stringi.strTrescLekcji);
			// The allowed characters are lesson 2's letters plus the space.
			string strLitery = string.Concat(f1.stringi.strLitery[2].TakeWhile(s => s != null)) + " ";
			int iLinii = strLinie.TakeWhile(s => s != null).Count();
			Assert.InRange(iLinii, 1, 16);
			Assert.Null(strLinie[iLinii]);
			// Each line has 2 to 45 characters, uses only allowed characters and has no double
			// space.
			Assert.All(strLinie.Take(iLinii), s =>
			{
				Assert.InRange(s.Length, 2, 45);
				Assert.True(s.All(c => strLitery.IndexOf(c) >= 0), s);
				Assert.DoesNotContain("  ", s);
			});

			char cOczekiwany = strLinie[0][0];
			int iKlawiszy = PrzepiszLekcje(f1, '#');
			PanelLekcji lekcja = f1.varEkranLekcji;
			Assert.False(lekcja.bStart);
			// The wrong key is counted once and included in iLiczbaWszystkich. It is logged under
			// the expected character with a count of 1, not under the '#' typed.
			Assert.Equal(1, lekcja.iLiczbaBledow);
			Assert.Equal(iKlawiszy, lekcja.iLiczbaWszystkich);
			Assert.Equal(1, lekcja.iLiczbaZnakow);
			Assert.Equal(new[] { (int)cOczekiwany, 1 }, lekcja.iBledneKlawiszeLicz[0]);
			for (int i = 0; i < 40; i++) Pomocnik.Tyknij(f1);

			// Lesson 2 is list index 1: its fields start at 10 + 8.
			string[] strDane = f1.stringi.strDaneUserow[0];
			// At least 60 s have passed, a little more by the time the summary runs. So the speed
			// lies between keys·60/61 and keys, e.g. 119 to 121 for 121 keys.
			int iSzybkosc = Convert.ToInt32(strDane[19]);
			Assert.InRange(iSzybkosc, iKlawiszy * 60 / 61, iKlawiszy);
			Assert.Equal("60", strDane[18]);
			// Accuracy uses integer division, e.g. 101 keys give 100·101/102 = 99.
			Assert.Equal((100 * iKlawiszy / (iKlawiszy + 1)).ToString(), strDane[20]);
			Assert.Equal(cOczekiwany + "(1)", strDane[21]);
			// Fields 18 to 23 are time, speed, letter accuracy, letter errors, block accuracy and
			// block errors. The blocks mode was not run, so its two fields stay empty.
			Assert.Equal(new[] { "", "" }, new[] { strDane[22], strDane[23] });
			// Fields 1, 2, 3 and 5 hold lessons passed, last speed, last accuracy and total time.
			Assert.Equal(new[] { "2", strDane[19], strDane[20], "60" }, new[] { strDane[1], strDane[2], strDane[3], strDane[5] });
			f1.Close();

			// A window reopened on the saved file reads the same figures back.
			f1 = Pomocnik.NoweOkno(false);
			Assert.Equal(strDane[19], f1.stringi.strDaneUserow[0][19]);
			Assert.Equal("60", f1.stringi.strDaneUserow[0][5]);
			f1.Close();
		}

		[Fact]
		public void LekcjaZbitekPiszeLinieLekcjiIZapisujeWynikiZbitek()
		{
			Form1 f1 = OknoKursu();
			f1.ListaKursu.SelectedIndex = 0;
			Pomocnik.Kliknij(f1.RadioZbitki);
			Assert.False(f1.RadioLiterki.bAktive);
			Pomocnik.Kliknij(f1.RozpocznijLekcje);
			Assert.Equal(f1.stringi.strPowtorkaLekcji[1][0], f1.stringi.strTrescLekcji[1][0]);
			Assert.Equal("fff jjj fjf jfj ffj jjf fjfj jfjf", f1.stringi.strTrescLekcji[1][0]);

			PrzepiszLekcje(f1, 'x');
			string[] strDane = f1.stringi.strDaneUserow[0];
			// Only the block fields 14 and 15 are filled. The letter fields 12 and 13 stay empty.
			Assert.Equal(new[] { "", "" }, new[] { strDane[12], strDane[13] });
			Assert.Equal(strDane[3], strDane[14]);
			Assert.Equal("f(1)", strDane[15]);
			Assert.Equal("1", strDane[1]);

			// The passed lesson is drawn black in the course list.
			Pomocnik.Kliknij(f1.MenuKurs);
			Assert.True(f1.ListaKursu.bZaliczone[0]);
			Assert.False(f1.ListaKursu.bZaliczone[1]);
			f1.Close();
		}

		[Fact]
		public void WyborLekcjiWysuwaStaryOpisIWsuwaNowy()
		{
			Form1 f1 = OknoKursu();
			Assert.Equal(0, f1.iIndex);
			// While bWsun holds, iIndex stays 0. It turns to 3 only after the old description has
			// dropped at least the panel's height.
			f1.ListaKursu.SelectedIndex = 3;
			MenuKurs kurs = f1.varMenuKurs;
			Assert.True(kurs.bWsun);
			int iNajnizej = 0;
			for (int i = 0; i < 50 && kurs.bWsun; i++)
			{
				Assert.Equal(0, f1.iIndex);
				Pomocnik.Tyknij(f1);
				iNajnizej = Math.Max(iNajnizej, kurs.pntOpisLekcji.Y);
			}
			Assert.Equal(3, f1.iIndex);
			Assert.True(iNajnizej >= f1.PanelOpisLek.Height);
			for (int i = 0; i < 50; i++) Pomocnik.Tyknij(f1);
			Assert.Equal(0, kurs.pntOpisLekcji.Y);
			Assert.True(kurs.bWysun);
			Assert.Equal(3, f1.iIndex);
			Pomocnik.OdmalowanieNieNakladaKlatek(f1.PanelOpisLek, Pomocnik.Pole<Bitmap>(f1.PanelOpisLek, "bmp"), 490, 420);
			f1.Close();
		}

		[Fact]
		public void ListaKursuMaTyleWpisowIleLekcji()
		{
			Form1 f1 = OknoKursu();
			Assert.Equal("Lekcja 5", f1.ListaKursu.Items[4]);
			Assert.Equal("", f1.ListaKursu.Items[5]);
			// An index past the five lessons falls back to 4, the last one.
			f1.ListaKursu.SelectedIndex = 7;
			Assert.Equal(4, f1.ListaKursu.SelectedIndex);
			f1.Close();
		}

		[Fact]
		public void PredkoscJestProbkowanaCoPiecSekund()
		{
			Form1 f1 = OknoKursu();
			Pomocnik.Kliknij(f1.RozpocznijLekcje);
			// A late sample is scaled by the time that really passed: 50 keys in 30 s are 100 a minute.
			f1.dt = DateTime.Now.AddSeconds(-30);
			// One tick takes the sample. It goes to slot 0 of iStatystykaSzybkosci, and the sample
			// counter becomes 1.
			f1.varEkranLekcji.iLicznikNacisniec = 50;
			Pomocnik.Tyknij(f1);
			Assert.Equal(100, f1.varEkranLekcji.iSzybkoscNaciskania);
			Assert.Equal(100, f1.varEkranLekcji.iStatystykaSzybkosci[0]);
			Assert.Equal(1, f1.varEkranLekcji.iNumerProbki);
			f1.Close();
		}

		[Fact]
		public void WskaznikRysujeSlupkiOdDoluAOdmalowanieNieZmieniaWartosci()
		{
			Form1 f1 = OknoKursu();
			Pomocnik.Kliknij(f1.RozpocznijLekcje);
			Pomocnik.CzekajNaLekcje(f1);
			CyfrowyPasek pasek = f1.PanelLekcjiStatPo.CyfrowyPasekTrafienia;
			Assert.Equal(400, pasek.Height);

			// 50 bars of 8 px: bar 0, the only one lit at 1 %, fills the bottom 8 px of the gauge.
			pasek.Draw(1, 50);
			Bitmap bmp = Pomocnik.Pole<Bitmap>(pasek, "bmp");
			// Row 396 lies in bar 0 (rows 392 to 399), row 388 lies in unlit bar 1, and row 403
			// lies below the 400 px gauge.
			Assert.True(Pomocnik.Blisko(Color.FromArgb(255, 0, 250), bmp.GetPixel(35, 396)));
			Assert.True(Pomocnik.Blisko(Color.Snow, bmp.GetPixel(35, 388)));
			Assert.True(Pomocnik.Blisko(Color.White, bmp.GetPixel(35, 403)));

			// Repeated paints leave the stored percent at 1.
			for (int i = 0; i < 3; i++) Pomocnik.Odmaluj(pasek, pasek.ClientRectangle);
			Assert.Equal(1, pasek.iPoprzedniProcent);
			f1.Close();
		}
	}
}
