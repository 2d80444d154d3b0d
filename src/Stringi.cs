/*
 * Loads the program's text tables into fixed-size string arrays at construction, from XML files
 * under f1.strStart/Data: fifty lesson files, hints, user records, twenty help files and the about
 * text. CzytajXML collects the values of elements whose first attribute has a given name.
 * CzytajUserow reads user rows by attribute position, and ZapiszXML writes those ten rows back in
 * the layout CzytajUserow expects.
 */
using System.Xml;

namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Summary description for Stringi.
	/// </summary>
	public class Stringi
	{
		public string[] strSlowkaGra;
		public string[] strPodpowiedzi;
		public string[][] strLekcje;
		public string[][] strTrescLekcji;
		public string[][] strPowtorkaLekcji;
		public string[][] strLitery;
		public string[][] strNowaLekcja;
		public string[][] strDaneUserow;
		public string[][] strPomoc;
		public string[] strAbout;
		/// <summary>
		/// Number of lesson files whose OPIS read returned a nonzero count.
		/// </summary>
		public int iLicznikLekcji;

		/// <summary>
		/// Array sizes for lessons, game words, fields per user record and help files.
		/// </summary>
		public int ILE_LEKCJI = 50;
		public int ILE_SLOWEK = 200;
		public int ILE_DANYCH = 500;
		public int ILE_POMOC = 20;

		public Stringi(Form1 f1)
		{
			strLekcje = new string[this.ILE_LEKCJI][];
			strNowaLekcja = new string[this.ILE_LEKCJI][];
			strPowtorkaLekcji = new string[this.ILE_LEKCJI][];
			strLitery = new string[this.ILE_LEKCJI][];
			strPomoc = new string[this.ILE_POMOC][];
			strAbout = new string[20];
			this.iLicznikLekcji = 0;

			//tworz tablice dynamicznie
			for (int i = 0; i < this.ILE_LEKCJI; i++)
			{
				strLekcje[i] = new string[20];
				strNowaLekcja[i] = new string[20];
				strPowtorkaLekcji[i] = new string[20];
				strLitery[i] = new string[60];

				//ladowanie tresci lekcji
				if (this.CzytajXML(f1.strStart+"/Data/lekcja"+i.ToString()+".xml", strLekcje[i], 0, "OPIS") != 0)
					this.iLicznikLekcji ++;

				// Each lesson file is read four times, once per attribute name. TREŚĆ and ZBITKI
				// get 20 slots, LITERY gets 60.
				this.CzytajXML(f1.strStart+"/Data/lekcja"+i.ToString()+".xml", strLitery[i], 0, "LITERY");

				this.CzytajXML(f1.strStart+"/Data/lekcja"+i.ToString()+".xml", strNowaLekcja[i], 0, "TREŚĆ");
				this.CzytajXML(f1.strStart+"/Data/lekcja"+i.ToString()+".xml", strPowtorkaLekcji[i], 0, "ZBITKI");
			}

			//ladowanie podpowiedzi
			this.strPodpowiedzi = new string[100];
			this.strSlowkaGra = new string[this.ILE_SLOWEK];

			this.CzytajXML (f1.strStart+"/Data/podpowiedzi.xml", strPodpowiedzi, 0, "PODPOWIEDŹ");

			//ladowanie userow
			this.LadujUserow ( f1);
			//ladowanie pomocy
			for (int i = 0; i < this.ILE_POMOC; i++)
			{
				strPomoc[i] = new string[50];
				this.CzytajXML(f1.strStart+"/Data/pomoc"+i.ToString()+".xml", strPomoc[i], 0, "POMOC");
			}

			//ladowanie about
			this.CzytajXML(f1.strStart+"/Data/about.xml", strAbout, 0, "ABOUT");

		}

		public void LadujUserow (Form1 f1)
		{
			// Ten stored users plus row 10, which is filled with empty strings rather than read.
			this.strDaneUserow = new string[11][];
			for (int i = 0; i < 10; i++)
			{
				this.strDaneUserow[i] = new string [this.ILE_DANYCH];
				this.CzytajUserow(f1.strStart+"/Data/userlist.xml",strDaneUserow[i], 0, "USERDATA"+i.ToString());

			}
			this.strDaneUserow[10] = new string [this.ILE_DANYCH];
			for (int i = 0; i < this.ILE_DANYCH; i++)
				strDaneUserow[10][i] = "";
		}	

		/// <summary>
		/// The iLicznik argument is ignored and the count restarts at zero. Returns the number of
		/// values stored, or 0 on any exception, such as a missing file or more matches than the
		/// array holds. In that case the slots already filled stay filled.
		/// </summary>
		public int CzytajXML (string strNazwa, string[] strTablicaSlowek, int iLicznik, string strZnacznik)
		{
			
			iLicznik = 0;
			XmlTextReader reader = null;
			try
            {
				reader = new XmlTextReader(strNazwa); 
				// With no resolver, external references in the file are not fetched.
				reader.XmlResolver = null;
                    
                while (reader.Read())
                {
					if ((reader.NodeType == XmlNodeType.Element) && (reader.AttributeCount > 0))
					{	
                        // Moves to the element's first attribute, so only that attribute's name is
                        // compared.
                        reader.MoveToNextAttribute();
						string nazwa = reader.Name;

						if (nazwa == strZnacznik)
						{
							strTablicaSlowek[iLicznik ++] = reader.Value;
						}
					}
				}
                reader.Close(); 
                
            } 
            catch
            {if (reader != null) reader.Close();
            return 0;
            }
			return iLicznik;
		}

		public int CzytajUserow (string strNazwa, string[] strTablicaSlowek, int iLicznik, string strZnacznik)
		{
			
			iLicznik = 0;
			XmlTextReader reader = null;
			try
			{
				reader = new XmlTextReader(strNazwa); 
				reader.XmlResolver = null;
                    
				while (reader.Read())
				{
					// Only the element named strZnacznik is read, for example USERDATA3 for row 3.
					if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == strZnacznik))
					{	
						for (int i = 0; i < 500; i++)
						{
							// Attributes are taken in document order, not by name. When none
							// remain, the reader stays on the last one, so an element with fewer
							// attributes repeats its last value into the remaining slots.
							reader.MoveToNextAttribute();
							strTablicaSlowek[i] = reader.Value;
						}

					}
				}
				reader.Close(); 
                
			} 
			catch
			{if (reader != null) reader.Close();
			// Both paths return 0, since iLicznik is never increased.
			return 0;
			}
			return iLicznik;
		}

		public void ZapiszXML (string strNazwa, string[][] strTablicaSlowek)
		{
			try
			{
				XmlTextWriter wrtTextWriter = new XmlTextWriter (strNazwa, null);

				wrtTextWriter.Formatting = Formatting.Indented;
            
				wrtTextWriter.WriteStartDocument(true);
            
				wrtTextWriter.WriteStartElement("BazaDanychUserow");

				// Only rows 0 to 9 are written, so row 10 is not saved. Each row becomes element
				// USERDATAi with attributes DATA0 to DATA499 in order, matching the positional
				// read in CzytajUserow.
				for (int i = 0; i < 10; i++)
				{
					wrtTextWriter.WriteStartElement("USERDATA"+i.ToString());

					for (int a = 0; a < ILE_DANYCH; a++)
					{
						wrtTextWriter.WriteAttributeString("DATA"+a.ToString(), strTablicaSlowek[i][a]);
					}
					wrtTextWriter.WriteEndElement();
				}

				wrtTextWriter.WriteEndElement(); //Last Item
            
				wrtTextWriter.Flush();
				wrtTextWriter.Close();
			}
			catch {;}

		}
		
	}
}
