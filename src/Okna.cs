namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Numbers of the program's screens, as kept in Form1.iAktywneOkno.
	/// </summary>
	public enum Okna
	{
		MENU_GLOWNE = 0,
		MENU_KURS = 1,
		GIERKA = 2,
		STATYSTYKI = 3,
		LOGOWANIE = 4,
		POMOC = 5,
		LEKCJA = 6,
		SPRAWDZIAN = 7
	}
}
