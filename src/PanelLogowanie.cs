/*
 * Manages a table of up to ten learner rows held in f1.stringi.strDaneUserow: a text box and two
 * buttons add or delete rows, ListaUserow lists their names, and picking a name sets iIndex, with
 * -1 meaning none. Each add or delete writes the table to Data/userlist.xml under f1.strStart and
 * refills the list. On each Paint the panel clears its offscreen bitmap, draws a sprite, two
 * semi-transparent frames and the picked row's fields with labels from f1.stringi.strPodpowiedzi,
 * and copies the bitmap to the screen.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
	{
	public class PanelLogowanie : UserControl
		{
		private System.ComponentModel.IContainer components;
		Graphics Maindc;
		Graphics dc;
		
		private System.Windows.Forms.TextBox WprowadzImie;
		private OkraglyPrzycisk Dodaj;
		private OkraglyPrzycisk Usun;
		private Form1 f1;
		
		private Bitmap bmp = null;
		
		private Bitmap bmpRamka = null;
		private Bitmap bmpRamkaP = null;
		private OpisSprajta Reka1 = null;
		public SuperLista ListaUserow = null;
		
		public bool bCreated = false;
		public int iIndex = -1;
		
		public System.Drawing.Imaging.ImageAttributes iaOgolny;
		public System.Drawing.Imaging.ColorMatrix cmOgolny;
		/// <summary>
		/// Delete blanks this many cells of row 10, so that row must hold at least 500 entries.
		/// </summary>
		int ILE_DANYCH = 500;
		
		/// <summary>
		/// True while the frame bitmaps and sprite are not loaded; LoadBitmap and ClearMemory flip
		/// it, so reloading and Dispose free each set only once.
		/// </summary>
		public bool bIsClear = true;
		
		public PanelLogowanie(Form1 f)
			{
			f1 = f;
			InitializeComponent();
			Reka1 = new OpisSprajta();
			
			bmp = new Bitmap("Graphics/podpowiedz.jpg");
			bmp.MakeTransparent(Color.White);
			dc=Graphics.FromImage(bmp);
			LoadBitmap();
			
			cmOgolny = new ColorMatrix();
			iaOgolny = new ImageAttributes();
			// Alpha 0.3 draws both frames at 30% opacity.
			cmOgolny.Matrix33 = 0.3f;
			iaOgolny.SetColorMatrix(cmOgolny,
				System.Drawing.Imaging.ColorMatrixFlag.Default, 
				System.Drawing.Imaging.ColorAdjustType.Bitmap);
			iaOgolny.SetGamma(1.0f, 
				System.Drawing.Imaging.ColorAdjustType.Bitmap);
			}
		
		public void LoadBitmap()
			{
			// A second load disposes the earlier images first.
			if(!bIsClear)
				{
				ClearMemory();
				}
			
			bmpRamka = new Bitmap("Graphics/LogowanieRamka.png");
			
			bmpRamkaP = new Bitmap("Graphics/StatystykiRamka.png");
			bmpRamka.MakeTransparent(Color.White);
			
			Reka1.PowierzchniaIdzie = new Bitmap("Graphics/reka1.png");
			Reka1.fAktualnaKlatka = 0;
			Reka1.iWszystkieKlatki = 15;
			Reka1.iSzerokosc = 256;
			Reka1.iWysokosc = 256;
			Reka1.iPozycjaY = 0;
			Reka1.UstawKlatki();
			
			bIsClear = false;
			}
		
		public void ClearMemory()
			{
			bmpRamka.Dispose();
			bmpRamkaP.Dispose();
			Reka1.Dispose();
			bIsClear = true;
			}
		
		public void Draw()
			{
			if(!bCreated)
				{
				Maindc = CreateGraphics();
				bCreated = true;
				}
			
			Rectangle dRectRamka = new Rectangle(13,8,290,375);
			Rectangle dRectRamkaStat = new Rectangle(320,8,440,375);
			
			Rectangle dRectReka = 
				new Rectangle(430,0,400,400);
			
			// The sprite goes down first so that the frames drawn after it overlay it.
			Reka1.WyswietlSprajta(dc,Reka1.PowierzchniaIdzie,dRectReka,2);
			
			dc.DrawImage(bmpRamkaP,dRectRamkaStat,0,0,
					bmpRamkaP.Width,
					bmpRamkaP.Height,
					GraphicsUnit.Pixel,iaOgolny);
			
			dc.DrawImage(bmpRamka,dRectRamka,0,0,
					bmpRamka.Width,
					bmpRamka.Height,
					GraphicsUnit.Pixel,iaOgolny);
			
			
			Font UserFont = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(238)));
			Font TekstFont = new Font("Verdana", 12F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(238)));
			
			Brush TitleBrush = Brushes.Gold;
			Brush TextBrush = Brushes.Silver;
			
			// All labels and values sit at x 450.
			int iStart = 100;
			
			dc.DrawString(f1.stringi.strPodpowiedzi[16],UserFont,TitleBrush,350+iStart,20);
			if(iIndex>-1)
				dc.DrawString(f1.stringi.strDaneUserow[iIndex][0],TekstFont,TextBrush,350+iStart,40);
			dc.DrawString(f1.stringi.strPodpowiedzi[17],UserFont,TitleBrush,350+iStart,60);
			if(iIndex>-1)
				dc.DrawString(f1.stringi.strDaneUserow[iIndex][1],TekstFont,TextBrush,350+iStart,80);
			dc.DrawString(f1.stringi.strPodpowiedzi[18],UserFont,TitleBrush,350+iStart,110);
			if(iIndex>-1)
				dc.DrawString(f1.stringi.strDaneUserow[iIndex][2],TekstFont,TextBrush,350+iStart,130);
			dc.DrawString(f1.stringi.strPodpowiedzi[19],UserFont,TitleBrush,350+iStart,160);
			if(iIndex>-1)
				dc.DrawString(f1.stringi.strDaneUserow[iIndex][3],TekstFont,TextBrush,350+iStart,180);
			dc.DrawString(f1.stringi.strPodpowiedzi[20],UserFont,TitleBrush,350+iStart,210);
			if(iIndex>-1)
				dc.DrawString(f1.stringi.strDaneUserow[iIndex][4],TekstFont,TextBrush,350+iStart,230);
			dc.DrawString(f1.stringi.strPodpowiedzi[21],UserFont,TitleBrush,350+iStart,260);
			if(iIndex>-1)
				{
				try 
					{
					
					// Cell 5 is a seconds count split into minutes and seconds: "125" gives
					// floor(125/60) = 2 and 125-120 = 5, shown as 2 min 5 s. Text that will not
					// convert is overwritten with "0" in the table and shown as 0 min 0 s.
					short iMin = Convert.ToInt16(Math.Floor(Convert.ToDouble(f1.stringi.strDaneUserow[iIndex][5])/60));
					short iSek = Convert.ToInt16(Convert.ToDouble(f1.stringi.strDaneUserow[iIndex][5])-iMin*60);
					
					dc.DrawString(iMin.ToString()+" min "+iSek.ToString()+" s",TekstFont,TextBrush,350+iStart,280);
					}
				catch
					{
					f1.stringi.strDaneUserow[iIndex][5] = "0";
					dc.DrawString("0 min 0 s",TekstFont,TextBrush,350+iStart,280);
					}
				}
			
			dc.DrawString(f1.stringi.strPodpowiedzi[35],UserFont,TitleBrush,350+iStart,310);
			if(iIndex>-1)
				dc.DrawString(f1.stringi.strDaneUserow[iIndex][6],TekstFont,TextBrush,350+iStart,330);
			
			// The fonts are created and freed on every call; the stock Brushes are shared and are
			// not disposed.
			UserFont.Dispose();
			TekstFont.Dispose();
			}
		
		public Graphics GetDC()
			{
			return dc;
			}
		
		public void DrawDC()
			{
			Maindc.DrawImageUnscaled(bmp,0,0);	
			}
		
		private void Dodaj_MouseUp(Object sender, MouseEventArgs e)
			{
			int iFreeID = -1;
			bool bTaki = false;
			
			// Scans slots 0 to 9 and stops at the first empty name, so names in rows after that
			// slot are not checked for duplicates. With rows 0 to 2 filled and a new name, iFreeID
			// becomes 3; with all ten filled it stays -1.
			for(int i=0; i<10; i++)
				{
				if(f1.stringi.strDaneUserow[i][0]==WprowadzImie.Text) bTaki = true;
				if(f1.stringi.strDaneUserow[i][0]=="")
					{
					iFreeID = i;
					break;
					}
				}
			
			// A duplicate or empty name, or a full table, shows message strPodpowiedzi[0] and adds
			// nothing.
			if((!bTaki)&&(WprowadzImie.Text!="")&&(iFreeID!=-1))
				{
				f1.stringi.strDaneUserow[iFreeID][0]=WprowadzImie.Text;
				f1.stringi.strDaneUserow[iFreeID][1]="0";
				f1.stringi.strDaneUserow[iFreeID][2]="-";
				f1.stringi.strDaneUserow[iFreeID][3]="-";
				f1.stringi.strDaneUserow[iFreeID][4]=DateTime.Now.ToString();
				f1.stringi.strDaneUserow[iFreeID][5]="0";
				f1.stringi.strDaneUserow[iFreeID][6]="0";
				
				f1.stringi.ZapiszXML(
						f1.strStart+
						"/Data/userlist.xml",
						f1.stringi.strDaneUserow);
				}
			else
				{
				MessageBox.Show(f1.stringi.strPodpowiedzi[0]);
				}
			WypelnijListe();
			}
		
		private void Usun_MouseUp(Object sender, MouseEventArgs e)
			{
			if(iIndex>-1)
				{
				for(int n=0; n<ILE_DANYCH; n++)
					{
					f1.stringi.strDaneUserow[10][n]="";
					}
				// Each row from iIndex up takes the row below it; deleting row 2 moves row 3 into
				// row 2 and so on, and row 9 takes the blanked row 10, so rows 9 and 10 then share
				// one array.
				for(int i=iIndex; i<10; i++)
					{
					f1.stringi.strDaneUserow[i] = 
					f1.stringi.strDaneUserow[i+1];
					}
				
				f1.stringi.ZapiszXML(
						f1.strStart+
						"/Data/userlist.xml",
						f1.stringi.strDaneUserow);
				
				// The list is saved and then reloaded, so memory matches the file again; the deleted
				// learner's row now holds another one, so no learner stays picked.
				f1.stringi.LadujUserow(f1);
				iIndex = -1;
				WypelnijListe();
				}
			}
			
		public void WypelnijListe()
			{
			int iWykonany = -1;
			// iWykonany is the first empty slot, or 10 when all slots are filled; the list always
			// gets ten items, blank from that slot on.
			for(int i=0; i<10; i++)
				{
				if(f1.stringi.strDaneUserow[i][0]=="")
					{
					iWykonany = i;
					break;
					}
				}
			if(iWykonany == -1)
				iWykonany = 10;
			
			ListaUserow.Items.Clear();
			ListaUserow.iWykonany = iWykonany;
			for(int i = 0; i<10; i++)
				{
				if(i<iWykonany)
					{
					ListaUserow.Items.Add(f1.stringi.strDaneUserow[i][0]);
					}
				else
					{
					ListaUserow.Items.Add("");
					}
				}
			}
		
		void ListaUserow_SelectedIndexChanged(object sender, EventArgs e)
			{
			// Picking a blank item keeps the previous iIndex.
			if(ListaUserow.SelectedIndex>-1 && f1.stringi.strDaneUserow[ListaUserow.SelectedIndex][0]!="")
				{
				iIndex = ListaUserow.SelectedIndex;
				}
			}
		
		void PanelLogowanie_Paint(object sender, PaintEventArgs e)
			{
			// Draw paints over whatever is already in the bitmap, so the bitmap is cleared first;
			// the first Draw also creates Maindc, which DrawDC needs.
			dc.Clear(BackColor);
			Draw();
			DrawDC();
			}
		
		protected override void Dispose( bool disposing )
			{
			// Resources disposal
			
			if( disposing )
				{
				if(components != null)
					{
					components.Dispose();
					}
				if(Maindc != null)
					Maindc.Dispose();
				dc.Dispose();
				bmp.Dispose();
				// Frees the frames and sprite only if they are still loaded.
				if(!bIsClear)
					ClearMemory();
				iaOgolny.Dispose();
				}
			base.Dispose( disposing );
			}
		
		
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.WprowadzImie = new System.Windows.Forms.TextBox();
			this.ListaUserow = new SuperLista(components);
			this.Dodaj = new OkraglyPrzycisk();
			this.Usun = new OkraglyPrzycisk();
			
			this.SuspendLayout();
			
			// 
			// WprowadzImie
			// 
			this.WprowadzImie.BackColor = System.Drawing.Color.WhiteSmoke;
			this.WprowadzImie.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WprowadzImie.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(238)));
			this.WprowadzImie.ForeColor = System.Drawing.Color.Black;
			this.WprowadzImie.Location = new System.Drawing.Point(24, 24);
			this.WprowadzImie.Name = "WprowadzImie";
			this.WprowadzImie.Size = new System.Drawing.Size(264, 23);
			this.WprowadzImie.TabIndex = 0;
			this.WprowadzImie.Text = "";
			// 
			// ListaUserow
			// 
			this.ListaUserow.BackColor = System.Drawing.Color.White;
			this.ListaUserow.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ListaUserow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ListaUserow.ForeColor = System.Drawing.Color.DarkGray;
			this.ListaUserow.ItemHeight = 30;
			this.ListaUserow.Location = new System.Drawing.Point(24, 64);
			this.ListaUserow.Name = "ListaUserow";
			this.ListaUserow.Size = new System.Drawing.Size(264, 300);
			this.ListaUserow.TabIndex = 0;
			this.ListaUserow.SelectedIndexChanged += new EventHandler(ListaUserow_SelectedIndexChanged);
			// 
			// Dodaj
			// 
			this.Dodaj.BackColor = System.Drawing.Color.SkyBlue;
			this.Dodaj.ForeColor = System.Drawing.Color.Transparent;
			this.Dodaj.Location = new System.Drawing.Point(32, 392);
			this.Dodaj.Name = "Dodaj";
			this.Dodaj.Size = new System.Drawing.Size(123, 33);
			this.Dodaj.TabIndex = 1;
			this.Dodaj.MouseUp +=new MouseEventHandler(Dodaj_MouseUp);
			// 
			// Usun
			// 
			this.Usun.BackColor = System.Drawing.Color.SkyBlue;
			this.Usun.ForeColor = System.Drawing.Color.Transparent;
			this.Usun.Location = new System.Drawing.Point(160, 392);
			this.Usun.Name = "Usun";
			this.Usun.Size = new System.Drawing.Size(123, 33);
			this.Usun.TabIndex = 2;
			this.Usun.MouseUp +=new MouseEventHandler(Usun_MouseUp);
			// 
			// PanelLogowanie
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.Usun);
			this.Controls.Add(this.Dodaj);
			this.Controls.Add(this.ListaUserow);
			this.Controls.Add(this.WprowadzImie);
			this.Name = "PanelLogowanie";
			this.Size = new System.Drawing.Size(750, 450);
			this.Paint += new PaintEventHandler(PanelLogowanie_Paint);
			this.ResumeLayout(false);
			}
		}
	}
