using System;
using System.Drawing;
using System.Windows.Forms;
using Pisanie_Bezwzrokowe;
using Xunit;

namespace PiszSzybciej.Tests
{
	public class StartTests
	{
		[Fact]
		public void OknoOtwieraSieNaEkranieUczniowZTekstamiIDanymi()
		{
			Form1 f1 = new Form1();
			// Controls that stay hidden at the first show must not own a window yet: Mono would
			// leave it outside the form for good.
			Assert.False(f1.PanelPomoc.IsHandleCreated);
			Assert.False(f1.UstGry.IsHandleCreated);
			Assert.False(f1.RozpocznijLekcje.IsHandleCreated);
			f1.Show();
			Application.DoEvents();

			Assert.Equal((int)Okna.LOGOWANIE, f1.iAktywneOkno);
			Assert.True(f1.PanelLog.Visible);
			Assert.False(f1.PanelMenuGlowne.Visible);
			Assert.Equal("Pisz Szybciej", f1.Text);
			Assert.Equal("Uczeń", f1.stringi.strPodpowiedzi[16]);
			Assert.Equal("Najlepszy wynik w grze", f1.stringi.strPodpowiedzi[35]);
			Assert.Equal(5, f1.stringi.iLicznikLekcji);
			Assert.True(f1.varGame.iLicznikSlowek > 10);
			Assert.Equal(f1.stringi.ILE_SLOWEK, f1.varGame.pntLitera.Length);
			f1.Close();
		}

		[Fact]
		public void PrzyciskPrzyCzesciowymOdmalowaniuRysujeCalyObraz()
		{
			Form1 f1 = Pomocnik.NoweOkno();
			OkraglyPrzycisk przycisk = f1.MenuKurs;
			MouseEventArgs e = new MouseEventArgs(MouseButtons.None, 0, 60, 15, 0);
			Pomocnik.Wywolaj(przycisk, "OnMouseEnter", EventArgs.Empty);
			Pomocnik.Wywolaj(przycisk, "OnMouseMove", e);
			Assert.Equal(2, przycisk.iStan);

			// Only a corner is uncovered, yet the whole lit button is drawn, at its own size.
			Pomocnik.Odmaluj(przycisk, new Rectangle(0, 0, 10, 10));
			Pomocnik.Odmaluj(przycisk, new Rectangle(0, 0, 10, 10));
			Bitmap bmpDC = Pomocnik.Pole<Bitmap>(przycisk, "bmpDC");
			Assert.Equal(bmpDC.GetPixel(5, 5), bmpDC.GetPixel(100, 25));
			Assert.Equal(bmpDC.GetPixel(5, 5), bmpDC.GetPixel(przycisk.Width - 1, przycisk.Height - 1));
			f1.Close();
		}
	}
}
