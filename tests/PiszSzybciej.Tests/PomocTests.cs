/*
 * Checks the help screen and the main menu by reading pixels from the panels' buffers. JestKolor
 * reports whether a rectangle holds a colour within the Blisko tolerance. Help must draw a gold
 * title only once a topic is picked. The main menu must write all ten about lines, bring all three
 * gammas to 1 and draw the logo at its own size.
 */
using System.Drawing;
using System.Linq;
using Pisanie_Bezwzrokowe;
using Xunit;

namespace PiszSzybciej.Tests
{
	public class PomocTests
	{
		static bool JestKolor(Bitmap bmp, Rectangle r, Color clr)
		{
			// This returns on the first near pixel; an empty rectangle gives false.
			for (int x = r.Left; x < r.Right; x++)
				for (int y = r.Top; y < r.Bottom; y++)
					if (Pomocnik.Blisko(clr, bmp.GetPixel(x, y))) return true;
			return false;
		}

		[Fact]
		public void PomocPokazujeTematyIWybrany()
		{
			Form1 f1 = Pomocnik.NoweOkno();
			Pomocnik.Kliknij(f1.Pomoc);
			Assert.Equal((int)Okna.POMOC, f1.iAktywneOkno);
			Assert.Equal(new object[] { "Uczniowie", "Kurs", "Lekcja", "Statystyki", "Gra" },
				f1.PanelPomoc.ListaPomocy.Items.Cast<object>().ToArray());
			Bitmap bmp = Pomocnik.Pole<Bitmap>(f1.PanelPomoc, "bmp");
			Rectangle rTytul = new Rectangle(250, 30, 120, 25), rTekst = new Rectangle(250, 55, 300, 20);
			Pomocnik.Tyknij(f1);
			Assert.False(JestKolor(bmp, rTytul, Color.Gold));

			// List index 2 is row 3 of strPomoc, whose field 0 is "3" and field 1 is the title.
			f1.PanelPomoc.ListaPomocy.SelectedIndex = 2;
			Assert.Equal("Lekcja", f1.stringi.strPomoc[3][1]);
			Assert.Equal("3", f1.stringi.strPomoc[3][0]);
			Assert.True(JestKolor(bmp, rTytul, Color.Gold));
			Assert.True(JestKolor(bmp, rTekst, Color.Aqua));
			f1.Close();
		}

		[Fact]
		public void MenuGlownePiszeTekstOProgramieIRozjasniaLoga()
		{
			Form1 f1 = Pomocnik.NoweOkno();
			Pomocnik.Kliknij(f1.MenuGlowne);
			Assert.Equal((int)Okna.MENU_GLOWNE, f1.iAktywneOkno);
			Panel panel = f1.PanelMenuGlowne;
			// A logo whose right and bottom edge differ: drawn at its own size, the edge shows.
			Bitmap bmpLogo = new Bitmap(300, 72);
			using (Graphics g = Graphics.FromImage(bmpLogo))
			{
				g.Clear(Color.Red);
				g.FillRectangle(Brushes.Blue, 290, 62, 10, 10);
			}
			panel.GetType().GetField("bmpLogoAktywni", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, bmpLogo);

			int iLinii = f1.stringi.strAbout.TakeWhile(s => s != null).Count();
			Assert.Equal(10, iLinii);
			// The loop runs at most 1000 ticks, until fGammaC reaches 1. While iFaza is 0, fGammaA
			// must stay 0.
			for (int i = 0; i < 1000 && panel.fGammaC < 1; i++)
			{
				Pomocnik.Tyknij(f1);
				if (Pomocnik.Pole<int>(panel, "iFaza") == 0) Assert.Equal(0f, panel.fGammaA);
			}
			Assert.Equal(iLinii, Pomocnik.Pole<int>(panel, "iLinia"));
			Assert.Equal(new[] { 1f, 1f, 1f }, new[] { panel.fGammaA, panel.fGammaB, panel.fGammaC });
			Bitmap bmp = Pomocnik.Pole<Bitmap>(panel, "bmp");
			// The blue 10 px square sits in the logo's far corner. If the logo were stretched, it
			// would no longer cover (745, 78).
			Assert.True(Pomocnik.Blisko(Color.Blue, bmp.GetPixel(745, 78)));
			Assert.True(Pomocnik.Blisko(Color.Red, bmp.GetPixel(455, 15)));
			f1.Close();
		}
	}
}
