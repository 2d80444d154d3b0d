/*
 * Checks adding, picking and deleting learners and that each change reaches the file and survives
 * a restart. It also checks that an empty or repeated name, or an eleventh learner when all ten
 * slots are taken, brings message 0 and writes nothing. Deleting with nothing picked leaves the
 * list and file as they were.
 */
using System.Drawing;
using System.IO;
using Pisanie_Bezwzrokowe;
using Xunit;

namespace PiszSzybciej.Tests
{
	public class UczniowieTests
	{
		[Fact]
		public void DodanieWyborIUsuniecieUczniaZostajeWPliku()
		{
			Form1 f1 = Pomocnik.NoweOkno();
			Pomocnik.DodajUcznia(f1, "Ala");
			Pomocnik.DodajUcznia(f1, "Olek");
			// Names fill slots in order, and the first free slot shows as "".
			Assert.Equal(new object[] { "Ala", "Olek", "" }, new object[] {
				f1.PanelLog.ListaUserow.Items[0], f1.PanelLog.ListaUserow.Items[1], f1.PanelLog.ListaUserow.Items[2] });

			f1.PanelLog.ListaUserow.SelectedIndex = 1;
			Assert.Equal(1, f1.PanelLog.iIndex);
			string[] strOlek = f1.stringi.strDaneUserow[1];
			// A new learner has 0 lessons, "-" for speed and accuracy, 0 total time and 0 best
			// game score.
			Assert.Equal(new[] { "Olek", "0", "-", "-" }, new[] { strOlek[0], strOlek[1], strOlek[2], strOlek[3] });
			Assert.Equal(new[] { "0", "0" }, new[] { strOlek[5], strOlek[6] });
			f1.PanelLog.Draw();
			Pomocnik.OdmalowanieNieNakladaKlatek(f1.PanelLog, Pomocnik.Pole<Bitmap>(f1.PanelLog, "bmp"), 20, 300);
			f1.Close();

			// The list survives a restart; deleting the picked learner leaves none picked.
			f1 = Pomocnik.NoweOkno(false);
			Assert.Equal("Olek", f1.stringi.strDaneUserow[1][0]);
			f1.PanelLog.ListaUserow.SelectedIndex = 0;
			// Deleting slot 0 moves Olek up to slot 0 and leaves no learner picked.
			Pomocnik.Kliknij(Pomocnik.Pole<OkraglyPrzycisk>(f1.PanelLog, "Usun"));
			Assert.Equal(-1, f1.PanelLog.iIndex);
			Assert.Equal("Olek", f1.PanelLog.ListaUserow.Items[0]);
			// With nothing picked, the course and statistics buttons each give message 22, and the
			// screen stays on login.
			Assert.Equal(f1.stringi.strPodpowiedzi[22], Pomocnik.Komunikat(() => Pomocnik.Kliknij(f1.MenuKurs)));
			Assert.Equal(f1.stringi.strPodpowiedzi[22], Pomocnik.Komunikat(() => Pomocnik.Kliknij(f1.RejestrWynikow)));
			Assert.Equal((int)Okna.LOGOWANIE, f1.iAktywneOkno);
			f1.Close();

			f1 = Pomocnik.NoweOkno(false);
			Assert.Equal("Olek", f1.stringi.strDaneUserow[0][0]);
			Assert.Equal("", f1.stringi.strDaneUserow[1][0]);
			f1.Close();
		}

		[Fact]
		public void PustePowtorzoneIJedenasteImieDajaKomunikat0INicNieZapisuja()
		{
			Form1 f1 = Pomocnik.NoweOkno();
			string strKomunikat0 = f1.stringi.strPodpowiedzi[0];
			Pomocnik.DodajUcznia(f1, "Ala");
			string strPlik = File.ReadAllText(Pomocnik.PlikUczniow);

			Assert.Equal(strKomunikat0, Pomocnik.Komunikat(() => Pomocnik.DodajUcznia(f1, "")));
			Assert.Equal(strKomunikat0, Pomocnik.Komunikat(() => Pomocnik.DodajUcznia(f1, "Ala")));
			Assert.Equal(strPlik, File.ReadAllText(Pomocnik.PlikUczniow));
			Assert.Equal("", f1.stringi.strDaneUserow[1][0]);

			// Nine more names fill all ten slots that NoweOkno writes, without any message.
			for (int i = 1; i < 10; i++)
				Assert.Null(Pomocnik.Komunikat(() => Pomocnik.DodajUcznia(f1, "Uczen" + i)));
			strPlik = File.ReadAllText(Pomocnik.PlikUczniow);
			Assert.Equal(strKomunikat0, Pomocnik.Komunikat(() => Pomocnik.DodajUcznia(f1, "Jedenasty")));
			Assert.Equal(strPlik, File.ReadAllText(Pomocnik.PlikUczniow));
			f1.Close();
		}

		[Fact]
		public void UsuniecieBezWybranegoUczniaNicNieZmienia()
		{
			Form1 f1 = Pomocnik.NoweOkno();
			Pomocnik.DodajUcznia(f1, "Ala");
			string strPlik = File.ReadAllText(Pomocnik.PlikUczniow);
			// With no learner picked, Usun changes neither the record nor the file.
			Pomocnik.Kliknij(Pomocnik.Pole<OkraglyPrzycisk>(f1.PanelLog, "Usun"));
			Assert.Equal("Ala", f1.stringi.strDaneUserow[0][0]);
			Assert.Equal(strPlik, File.ReadAllText(Pomocnik.PlikUczniow));
			f1.Close();
		}
	}
}
