/*
 * Drives the typing game through Form1 the way a player would. OknoGry picks the only learner and
 * opens the game screen. Rozpocznij leaves the settings box and waits for the first word.
 * ZestrzelSlowo types a word and ticks until the game moves on, and Uderz forces a crash. The
 * facts read and set f1.varGame directly between simulated keys and timer ticks to check scoring,
 * level steps, the crash and the saved best score.
 */
using System;
using System.IO;
using System.Threading;
using Pisanie_Bezwzrokowe;
using Xunit;

namespace PiszSzybciej.Tests
{
	public class GraTests
	{
		static Form1 OknoGry()
		{
			Form1 f1 = Pomocnik.NoweOkno();
			Pomocnik.DodajUcznia(f1, "Ala");
			// With no learner picked, the game button shows message 22 and switches to the login
			// screen; the second click, after the pick, opens the game.
			Assert.Equal(f1.stringi.strPodpowiedzi[22], Pomocnik.Komunikat(() => Pomocnik.Kliknij(f1.MenuGry)));
			Assert.Equal((int)Okna.LOGOWANIE, f1.iAktywneOkno);
			f1.PanelLog.ListaUserow.SelectedIndex = 0;
			Pomocnik.Kliknij(f1.MenuGry);
			Assert.Equal((int)Okna.GIERKA, f1.iAktywneOkno);
			Assert.True(f1.UstGry.Visible);
			return f1;
		}

		static void Rozpocznij(Form1 f1)
		{
			Pomocnik.Kliknij(Pomocnik.Pole<OkraglyPrzycisk>(f1.UstGry, "Rozpocznij"));
			Assert.False(f1.UstGry.Visible);
			Pomocnik.CzekajNaSlowo(f1);
		}

		/// <summary>Shoots the whole word, then ticks until the game has picked the next one.</summary>
		static void ZestrzelSlowo(Form1 f1)
		{
			int iWyraz = f1.varGame.iKolejnyWyraz;
			Pomocnik.Pisz(f1, f1.stringi.strSlowkaGra[f1.varGame.iKolejneSlowko].ToLower());
			// At most 20 ticks; the loop ends as soon as the word counter moves, and the assert
			// fails if it never does.
			for (int i = 0; i < 20 && f1.varGame.iKolejnyWyraz == iWyraz; i++) Pomocnik.Tyknij(f1);
			Assert.Equal(iWyraz + 1, f1.varGame.iKolejnyWyraz);
			Pomocnik.CzekajNaSlowo(f1);
		}

		static void Uderz(Form1 f1)
		{
			// Letter 0 is moved to x 700; after one tick the run counts as crashed.
			f1.varGame.pntLitera[0].X = 700;
			Pomocnik.Tyknij(f1);
			Assert.True(f1.varGame.bUpadek);
		}

		[Fact]
		public void BiegGryLiczyPunktyPoziomyIZapisujeNajlepszyWynik()
		{
			Form1 f1 = OknoGry();
			GameVelnetor gra = f1.varGame;
			Rozpocznij(f1);
			Assert.Equal(1, gra.iMnoznik);
			Assert.Equal(System.Drawing.Imaging.PixelFormat.Format32bppArgb, f1.PanelGra.bmp.PixelFormat);
			// Forcing word 0 and then waiting for its letters to return to y 0 gives a known word,
			// DOM, to type.
			gra.iKolejneSlowko = 0;
			Pomocnik.CzekajNaSlowo(f1);
			Assert.Equal("DOM", f1.stringi.strSlowkaGra[0]);

			// Neither key scores: 'x' is not in the word, and 'o' is in it but is not its next
			// letter.
			Pomocnik.Klawisz(f1, 'x');
			Pomocnik.Klawisz(f1, 'o');
			Assert.Equal(0, gra.iPunkty);
			// Case is ignored: 'd' and 'O' both hit, one point each. The shot letter 1 flies up
			// while letter 2 still waits at y 0.
			Pomocnik.Pisz(f1, "dO");
			Assert.Equal(new[] { 2, 2 }, new[] { gra.iPunkty, gra.iLiterki });
			Assert.True(gra.pntLitera[1].Y < 0);
			Assert.Equal(0, gra.pntLitera[2].Y);
			Pomocnik.Klawisz(f1, 'M');
			for (int i = 0; i < 20 && gra.iKolejnyWyraz == 0; i++) Pomocnik.Tyknij(f1);
			Assert.Equal(1, gra.iKolejnyWyraz);
			Assert.Equal(0, gra.pntLitera[0].Y);

			// Every 5th word raises the level and the multiplier.
			gra.iKolejnyWyraz = 3;
			Pomocnik.CzekajNaSlowo(f1);
			ZestrzelSlowo(f1);
			Assert.Equal(new[] { 5, 1 }, new[] { gra.iLevel, gra.iMnoznik });
			// These are taken before the shot, because ZestrzelSlowo moves on to the next word.
			// Each letter of this word adds one point, e.g. 4 for a four-letter word.
			int iPunkty = gra.iPunkty;
			int iDlugosc = f1.stringi.strSlowkaGra[gra.iKolejneSlowko].Length;
			ZestrzelSlowo(f1);
			Assert.Equal(new[] { 6, 2 }, new[] { gra.iLevel, gra.iMnoznik });
			Assert.Equal(iPunkty + iDlugosc, gra.iPunkty);

			// A letter at the balloon ends the run; keys score nothing after it.
			Uderz(f1);
			// After the crash, the word's letters score nothing. The run's points become field 6
			// of learner 0 and are written to the file as DATA6.
			iPunkty = gra.iPunkty;
			Pomocnik.Pisz(f1, f1.stringi.strSlowkaGra[gra.iKolejneSlowko]);
			Assert.Equal(iPunkty, gra.iPunkty);
			Assert.Equal(iPunkty.ToString(), f1.stringi.strDaneUserow[0][6]);
			Assert.Contains("DATA6=\"" + iPunkty + "\"", File.ReadAllText(Pomocnik.PlikUczniow));

			// The game button reopens the settings box; a lower score keeps the best one.
			Pomocnik.Kliknij(f1.MenuGry);
			Assert.True(f1.UstGry.Visible);
			Rozpocznij(f1);
			Assert.Equal(0, gra.iPunkty);
			Assert.False(gra.bUpadek);
			Uderz(f1);
			Assert.Equal(iPunkty.ToString(), f1.stringi.strDaneUserow[0][6]);
			f1.Close();
		}

		[Fact]
		public void UstawieniaTrzymajaPoziomOd1Do46()
		{
			Form1 f1 = OknoGry();
			GameVelnetor gra = f1.varGame;
			OkraglyPrzycisk LevelUp = Pomocnik.Pole<OkraglyPrzycisk>(f1.UstGry, "LevelUp");
			OkraglyPrzycisk LevelDown = Pomocnik.Pole<OkraglyPrzycisk>(f1.UstGry, "LevelDown");
			Pomocnik.Kliknij(LevelDown);
			Assert.Equal(5, gra.iLevel);
			Pomocnik.Kliknij(LevelUp);
			Assert.Equal(6, gra.iLevel);
			// LevelUp leaves a level that was set past the top by hand. Starting the game at level
			// 50 gives a multiplier of 46.
			gra.iLevel = 50;
			Pomocnik.Kliknij(LevelUp);
			Assert.Equal(50, gra.iLevel);
			Pomocnik.Kliknij(Pomocnik.Pole<OkraglyPrzycisk>(f1.UstGry, "Rozpocznij"));
			Assert.Equal(46, gra.iMnoznik);
			f1.Close();
		}
	}
}
