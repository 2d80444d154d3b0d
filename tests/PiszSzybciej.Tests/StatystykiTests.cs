/*
 * Builds a learner record with chosen fields, saves it and reopens the program on that file, so
 * the statistics screen reads only stored data. The facts check the list of passed lessons, the
 * chart bars and that a lesson with no time leaves the learner's total time alone.
 */
using System.Drawing;
using System.Linq;
using Pisanie_Bezwzrokowe;
using Xunit;

namespace PiszSzybciej.Tests
{
	public class StatystykiTests
	{
		/// <summary>Saves one learner with the given fields and opens the program on that file.</summary>
		static Form1 OknoZUczniem(params string[] strPola)
		{
			Form1 f1 = Pomocnik.NoweOkno();
			Pomocnik.DodajUcznia(f1, "Ala");
			for (int i = 0; i < strPola.Length; i += 2)
				f1.stringi.strDaneUserow[0][int.Parse(strPola[i])] = strPola[i + 1];
			f1.stringi.ZapiszXML(Pomocnik.PlikUczniow, f1.stringi.strDaneUserow);
			f1.Close();
			// Closing and reopening makes the statistics come from the saved file, not from
			// memory.
			return Pomocnik.NoweOkno(false);
		}

		[Fact]
		public void StatystykiPokazujaZapisaneLekcjeIWykresy()
		{
			Form1 f1 = OknoZUczniem("1", "2", "5", "215",
				"10", "90", "11", "150", "12", "90", "13", "a(2)", "14", "80", "15", "f(1)",
				"18", "125", "19", "200", "20", "96");
			Assert.Equal(f1.stringi.strPodpowiedzi[22], Pomocnik.Komunikat(() => Pomocnik.Kliknij(f1.RejestrWynikow)));
			f1.PanelLog.ListaUserow.SelectedIndex = 0;
			Pomocnik.Kliknij(f1.RejestrWynikow);
			Assert.Equal((int)Okna.STATYSTYKI, f1.iAktywneOkno);

			SuperLista lista = Pomocnik.Pole<SuperLista>(f1.PanelStat, "ListaZaliczonych");
			Assert.Equal(new object[] { "Lekcja 1", "Lekcja 2", "" }, lista.Items.Cast<object>().Take(3).ToArray());
			Assert.True(lista.bZaliczone[0] && lista.bZaliczone[1]);
			lista.SelectedIndex = 1;
			Assert.Equal(1, f1.PanelStat.iIndex);
			Pomocnik.Tyknij(f1);
			Pomocnik.Tyknij(f1);

			// Speed chart from y 90 (speed / 5 high), accuracy chart from y 190 (mean of both
			// modes / 2 high); bars 2 px wide from x 480, the picked lesson red.
			Bitmap bmp = f1.PanelStat.bmp;
			// Lesson 1: speed 150 gives 30 px, and (90 + 80) / 2 = 85 gives 42 px. Lesson 2: speed
			// 200 gives 40 px; only letter accuracy 96 is filled, giving 48 px.
			Assert.True(Pomocnik.Blisko(Color.Yellow, bmp.GetPixel(481, 90 - 28)));
			Assert.False(Pomocnik.Blisko(Color.Yellow, bmp.GetPixel(481, 90 - 33)));
			Assert.True(Pomocnik.Blisko(Color.Red, bmp.GetPixel(483, 90 - 38)));
			Assert.False(Pomocnik.Blisko(Color.Red, bmp.GetPixel(483, 90 - 43)));
			Assert.True(Pomocnik.Blisko(Color.Yellow, bmp.GetPixel(481, 190 - 40)));
			Assert.False(Pomocnik.Blisko(Color.Yellow, bmp.GetPixel(481, 190 - 45)));
			Assert.True(Pomocnik.Blisko(Color.Red, bmp.GetPixel(483, 190 - 46)));
			Assert.False(Pomocnik.Blisko(Color.Red, bmp.GetPixel(483, 190 - 51)));
			Pomocnik.OdmalowanieNieNakladaKlatek(f1.PanelStat, bmp, 300, 425);
			f1.Close();
		}

		[Fact]
		public void LekcjaBezCzasuNieZerujeLacznegoCzasuUcznia()
		{
			// Lesson 1 has a speed but no time field 10.
			Form1 f1 = OknoZUczniem("1", "1", "5", "215", "11", "150");
			f1.PanelLog.ListaUserow.SelectedIndex = 0;
			Pomocnik.Kliknij(f1.RejestrWynikow);
			Pomocnik.Tyknij(f1);
			Pomocnik.Tyknij(f1);
			// Opening the statistics keeps the total of 215 and shows the lesson's time as "0".
			Assert.Equal("215", f1.stringi.strDaneUserow[0][5]);
			Assert.Equal("0", f1.stringi.strDaneUserow[0][10]);
			f1.Close();
		}
	}
}
