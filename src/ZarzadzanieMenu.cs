using System.Drawing;

namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Summary description for ZarzadzanieMenu.
	/// </summary>
	public class ZarzadzanieMenu
	{
		public void DrawMenu (int iAktywneOkno, Form1 f1)
		{
			// The game window, which Form1 draws itself, and any index without a case draw nothing here.
			Graphics dc;
			switch (iAktywneOkno)
			{
				case (int)Okna.MENU_GLOWNE: //-----------------------menu głowne-----------
					f1.varMenuGlowne.DrawMenuGlowne (f1.stringi, f1);
					break;

				case (int)Okna.MENU_KURS:	//---------------------menu kurs---------------
					f1.varMenuKurs.DrawMenuKurs (f1.stringi, f1);
					break;

				case (int)Okna.STATYSTYKI:	//------------------ kontinki---------------------
					// Clear the panel's drawing surface to the lesson background before the panel
					// draws itself and copies the result to the screen.
					dc = f1.PanelStat.GetDC ();
					dc.Clear (f1.varEkranLekcji.clrTlo);
					f1.PanelStat.Draw();
					f1.PanelStat.DrawDC ();
					break;

				case (int)Okna.LOGOWANIE:
					dc = f1.PanelLog.GetDC ();
							dc.Clear (f1.varEkranLekcji.clrTlo);
						f1.PanelLog.Draw();
						f1.PanelLog.DrawDC ();
						
					break;
					
				
				case (int)Okna.POMOC://----------------Pomoc---------------------
					f1.PanelPomoc.Draw ();
					break;

				case (int)Okna.LEKCJA://-------------panel nowej lekcji------------
					f1.varEkranLekcji.DrawPanel (f1);
					break;


				default: break;
			}
		}
		
	}
}
