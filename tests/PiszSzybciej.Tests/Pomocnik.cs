using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pisanie_Bezwzrokowe;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PiszSzybciej.Tests
{
	/// <summary>
	/// Builds Form1 as Main does and drives it through the handlers that its controls have wired.
	/// Tests run from the build output, where Data/ and Graphics/ stand beside the runner.
	/// </summary>
	static class Pomocnik
	{
		const BindingFlags Wszystkie = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static string PlikUczniow
		{
			get { return Application.StartupPath + "/Data/userlist.xml"; }
		}

		/// <summary>
		/// A fresh window on an empty learner list, or on the list already in the file.
		/// </summary>
		public static Form1 NoweOkno(bool bPustaLista = true)
		{
			if (bPustaLista)
				File.WriteAllText(PlikUczniow, "<BazaDanychUserow>" +
					string.Concat(Enumerable.Range(0, 10).Select(i => "<USERDATA" + i + " />")) + "</BazaDanychUserow>");
			Form1 f1 = new Form1();
			f1.Show();
			return f1;
		}

		public static T Pole<T>(object o, string strNazwa)
		{
			return (T)o.GetType().GetField(strNazwa, Wszystkie).GetValue(o);
		}

		public static void Wywolaj(object o, string strMetoda, params object[] args)
		{
			try
			{
				o.GetType().GetMethod(strMetoda, Wszystkie).Invoke(o, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		/// <summary>A click as the control reports it: MouseDown, then MouseUp.</summary>
		public static void Kliknij(Control c)
		{
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
			Wywolaj(c, "OnMouseDown", e);
			Wywolaj(c, "OnMouseUp", e);
		}

		public static void Klawisz(Form1 f1, char c)
		{
			Wywolaj(f1, "OnKeyPress", new KeyPressEventArgs(c));
		}

		public static void Pisz(Form1 f1, string strTekst)
		{
			foreach (char c in strTekst) Klawisz(f1, c);
		}

		/// <summary>A paint event for the given part of the control, as when the window is uncovered.</summary>
		public static void Odmaluj(Control c, Rectangle rect)
		{
			using (Graphics g = c.CreateGraphics())
				Wywolaj(c, "OnPaint", new PaintEventArgs(g, rect));
		}

		/// <summary>
		/// Repeated paint events draw the same picture into the panel's buffer: nothing piles up.
		/// </summary>
		public static void OdmalowanieNieNakladaKlatek(Control c, Bitmap bmp, int x, int y)
		{
			Odmaluj(c, c.ClientRectangle);
			Color clrPo1 = bmp.GetPixel(x, y);
			Odmaluj(c, c.ClientRectangle);
			Odmaluj(c, c.ClientRectangle);
			Assert.Equal(clrPo1, bmp.GetPixel(x, y));
		}

		/// <summary>One tick of Form1.timer1, which draws the active screen.</summary>
		public static void Tyknij(Form1 f1)
		{
			Wywolaj(f1, "timer1_Tick_1", f1, EventArgs.Empty);
		}

		public static void DodajUcznia(Form1 f1, string strImie)
		{
			Pole<TextBox>(f1.PanelLog, "WprowadzImie").Text = strImie;
			Kliknij(Pole<Control>(f1.PanelLog, "Dodaj"));
		}

		/// <summary>
		/// Runs the action and closes the message box it shows; returns the box's text, or null
		/// when no box was shown.
		/// </summary>
		public static string Komunikat(Action akcja)
		{
			string strTekst = null;
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
			t.Interval = 100;
			t.Tick += delegate
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.GetType().Name == "MessageBoxForm")
					{
						strTekst = Pole<string>(f, "msgbox_text");
						f.Close();
					}
			};
			t.Start();
			try { akcja(); }
			finally { t.Dispose(); }
			return strTekst;
		}

		/// <summary>Ticks the lesson screen until its panels stand and typing is unlocked.</summary>
		public static void CzekajNaLekcje(Form1 f1)
		{
			for (int i = 0; i < 100 && f1.varEkranLekcji.iStatystyki2Y != 132; i++) Tyknij(f1);
			Assert.Equal(132, f1.varEkranLekcji.iStatystyki2Y);
		}

		/// <summary>Ticks the game until every letter of the word has come back to the start line.</summary>
		public static void CzekajNaSlowo(Form1 f1)
		{
			int iDlugosc = f1.stringi.strSlowkaGra[f1.varGame.iKolejneSlowko].Length;
			for (int i = 0; i < 200 && Enumerable.Range(0, iDlugosc).Any(k => f1.varGame.pntLitera[k].Y != 0); i++)
			{
				Thread.Sleep(20);
				Tyknij(f1);
			}
		}

		public static bool Blisko(Color a, Color b)
		{
			return Math.Abs(a.R - b.R) < 8 && Math.Abs(a.G - b.G) < 8 && Math.Abs(a.B - b.B) < 8;
		}
	}
}
