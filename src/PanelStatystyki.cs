/*
 * Shows a user's per-lesson statistics: a lesson list on the left and, for the selected lesson,
 * labelled values, a time and two small bar charts across all lessons. Values come from the user's
 * row in f1.stringi.strDaneUserow, chosen by f1.PanelLog.iIndex. In that row, field 1 is the
 * lesson count, and each lesson owns a block of iMnoznik fields starting at 10 + lesson *
 * iMnoznik. Init, then WypelnijListe, must run before Draw, because Draw reads f1 and loops up to
 * the list's iMaxIndex.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;

#endregion Using directives

namespace Pisanie_Bezwzrokowe
{
    public class PanelStatystyki : UserControl
    {
        /// <summary>
        /// Canvas on which dc composes each frame; DrawDC copies it to the control.
        /// </summary>
        public Bitmap bmp = null;
        private Bitmap bmpRamka = null;
        
        private Graphics Maindc;
        private Graphics dc;
        private Form1 f1;


        OpisSprajta Reka2 = null;
        public float fOkres = 0.1f;
        public ImageAttributes iaOgolny;
        Bitmap bmpRamkaP;
        public ColorMatrix cmOgolny;
        /// <summary>
        /// Zero-based lesson shown in detail. It starts at 0, so the first lesson is shown until a
        /// list selection changes it.
        /// </summary>
        public int iIndex;
        /// <summary>
        /// True while the frames and sprite are not loaded; LoadBitmap and ClearMemory keep it in
        /// step.
        /// </summary>
        public bool bIsClear = true;
        public bool bCreated = false;
        private SuperLista ListaZaliczonych;
        private IContainer components;

        public PanelStatystyki()
        {
            InitializeComponent();
            // The sprite holder must exist before LoadBitmap sets it up.
            Reka2 = new OpisSprajta();
            bmp = new Bitmap("Graphics/podpowiedz.jpg");
            bmp.MakeTransparent(Color.White);
            LoadBitmap();

            cmOgolny = new ColorMatrix();
            iaOgolny = new ImageAttributes();
            // Matrix33 scales alpha, so the large frame is drawn at 30% opacity.
            cmOgolny.Matrix33 = 0.3f;
            iaOgolny.SetColorMatrix(cmOgolny, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            iaOgolny.SetGamma(1, ColorAdjustType.Bitmap);
            dc = Graphics.FromImage(bmp);
        }



        public void LoadBitmap()
        {
            #region Load bitmaps
            // Reloading first releases the frames and sprite loaded before.
            if (!bIsClear)
            {
                ClearMemory();
            }
            bmpRamka = new Bitmap("Graphics/ListaKursRamka.png");
            bmpRamkaP = new Bitmap("Graphics/StatystykiRamka.png");
            bmpRamkaP.MakeTransparent(Color.White);

            #region Sprajt reki

            Reka2.PowierzchniaIdzie = new Bitmap("Graphics/reka klapie.png");
            Reka2.fAktualnaKlatka = 0;
            Reka2.iWszystkieKlatki = 8;
            Reka2.iSzerokosc = 256;
            Reka2.iWysokosc = 256;
            Reka2.iPozycjaY = 0;
            Reka2.UstawKlatki();
            #endregion Sprajt reki

            #endregion Load bitmaps
            bIsClear = false;
        }
        public void ClearMemory()
        {
            bmpRamka.Dispose();
            bmpRamkaP.Dispose();
            Reka2.Dispose();
            bIsClear = true;
        }

        public void WypelnijListe(Form1 f1)
        {
           
            // Field 1 of the user's row gives the number of lessons to list; a value that is not a
            // number or does not fit a short throws here.
            int iIlosc = Convert.ToInt16(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][1]);
            ListaZaliczonych.iMaxIndex = iIlosc;
            ListaZaliczonych.Items.Clear();
            // The list always gets 50 rows. The first iIlosc rows name a lesson by number (row i =
            // 2 ends in " 3"), and the rest are blank. bZaliczone[i] marks a lesson whose block
            // field 11 is not empty.
            for (int i = 0; i < 50; i++)
            {
                if (i < iIlosc)
                {
                    if (f1.stringi.strDaneUserow[f1.PanelLog.iIndex][11 + i * f1.iMnoznik] != "")
                    {
                        ListaZaliczonych.bZaliczone[i] = true;
                    }
                    else
                    {
                        ListaZaliczonych.bZaliczone[i] = false;
                    }
                    ListaZaliczonych.Items.Add(f1.stringi.strPodpowiedzi[23] + " " + (i + 1));
                }
                else
                {
                    ListaZaliczonych.Items.Add("");
                }
            }
            
        }
        /// <summary>
        /// Metoda rysująca obrazek na ekranie
        /// </summary>
        public void Draw()
        {
            // The first call only obtains the screen surface and returns.
            if (!bCreated)
            {
                Maindc = this.CreateGraphics();
                bCreated = true;
                return;
            }
         
            Rectangle rCel = new Rectangle(165, 4, 610, 430);
            Rectangle rCel2 = new Rectangle(380, 90, 400, 400);
            // The sprite goes down first, then the translucent frame over it, then the list frame
            // unscaled at (9, 4).
            Reka2.WyswietlSprajta(dc, Reka2.PowierzchniaIdzie, rCel2, 2f);
            dc.DrawImage(bmpRamkaP, rCel, 0, 0, bmpRamkaP.Width, bmpRamkaP.Height, GraphicsUnit.Pixel, iaOgolny);

            dc.DrawImageUnscaled(bmpRamka, 9, 4);
            int iMnoznik = f1.iMnoznik;
            // Setting iIndex below 0 hides the whole detail block and both charts.
            if (this.iIndex > -1)
            {
                Font fnt10 = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(238)));
                Font fnt12 = new Font("Verdana", 12f, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(238)));
                Brush br = Brushes.Gold;
                Brush bc = Brushes.Silver;

                dc.DrawString(f1.stringi.strPodpowiedzi[16], fnt10, br, 200, 20);
                dc.DrawString(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][0], fnt12, bc, 200, 40);

                dc.DrawString(f1.stringi.strPodpowiedzi[24], fnt10, br, 200, 60);
                dc.DrawString((this.iIndex + 1).ToString(), fnt12, bc, 200, 80);

                dc.DrawString(f1.stringi.strPodpowiedzi[18], fnt10, br, 200, 110);
                // Each value is read at a fixed offset in the selected lesson's block: 11 here, 12
                // and 14 in the next pairs, and 13 and 15 after them.
                dc.DrawString(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][11 + iIndex * iMnoznik] + " " + f1.stringi.strPodpowiedzi[2], fnt12, bc, 200, 130);

                dc.DrawString(f1.stringi.strPodpowiedzi[19] + " (" + f1.stringi.strPodpowiedzi[28] + ")", fnt10, br, 200, 160);
                dc.DrawString(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][12 + iIndex * iMnoznik] + " " + f1.stringi.strPodpowiedzi[4], fnt12, bc, 200, 180);

                dc.DrawString(f1.stringi.strPodpowiedzi[19] + " (" + f1.stringi.strPodpowiedzi[29] + ")", fnt10, br, 200, 210);
                dc.DrawString(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][14 + iIndex * iMnoznik] + " " + f1.stringi.strPodpowiedzi[4], fnt12, bc, 200, 230);

                dc.DrawString(f1.stringi.strPodpowiedzi[15] + " (" + f1.stringi.strPodpowiedzi[28] + ")", fnt10, br, 200, 260);
                dc.DrawString(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][13 + iIndex * iMnoznik], fnt12, bc, 200, 280);

                dc.DrawString(f1.stringi.strPodpowiedzi[15] + " (" + f1.stringi.strPodpowiedzi[29] + ")", fnt10, br, 200, 310);
                dc.DrawString(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][15 + iIndex * iMnoznik], fnt12, bc, 200, 330);

                dc.DrawString(f1.stringi.strPodpowiedzi[25], fnt10, br, 200, 360);

                try
                {
                    // Field 10 holds seconds: minutes are the floor of seconds / 60, and the
                    // remainder is the seconds. For example, 135 gives 2 min 15 s. Convert.ToInt16
                    // rounds to the nearest integer, so 135.6 gives 2 min 16 s.
                    short iMin = Convert.ToInt16(Math.Floor(Convert.ToDouble(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][10 + iIndex * iMnoznik]) / 60));
                    short iSec = Convert.ToInt16(Convert.ToDouble(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][10 + iIndex * iMnoznik]) - 60 * iMin);
                    dc.DrawString(iMin.ToString() + " min " + iSec.ToString() + " s", fnt12, bc, 200, 380);
                }
                catch
                {
                    // On a value that will not parse, the lesson's own time field is set to "0" and
                    // zero time is shown.
                    f1.stringi.strDaneUserow[f1.PanelLog.iIndex][10 + iIndex * iMnoznik] = "0";
                    dc.DrawString("0 min 0 s", fnt12, bc, 200, 380);
                }

                // Lower chart: origin (480, 190), a 60 px vertical axis and a 220 px horizontal
                // axis, which leaves room for 110 bars of 2 px each.
                int ixO = 480;
                int iyO = 190;
                int iSzer = 2;
                dc.DrawLine(Pens.Silver, new Point(ixO, iyO), new Point(ixO, iyO - 60));
                dc.DrawLine(Pens.Silver, new Point(ixO, iyO), new Point(ixO + iSzer * 110, iyO));
                dc.DrawString(f1.stringi.strPodpowiedzi[27], fnt10, Brushes.Silver, ixO, iyO + 5);
                for (int i = 0; i < ListaZaliczonych.iMaxIndex; i++)
                {
                    int iWys;
                    try
                    {
                        int iIlosc = 0;
                        iWys = 0;
                        // The value is the whole-number mean of fields 12 and 14, counting only
                        // those that are not empty. For example, 80 and 61 give 70, 80 alone gives
                        // 80, and neither gives 0.
                        if (f1.stringi.strDaneUserow[f1.PanelLog.iIndex][12 + i * iMnoznik] != "")
                        {
                            iWys += Convert.ToInt16(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][12 + i * iMnoznik]);
                            iIlosc++;
                        }
                        if (f1.stringi.strDaneUserow[f1.PanelLog.iIndex][14 + i * iMnoznik] != "")
                        {
                            iWys += Convert.ToInt16(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][14 + i * iMnoznik]);
                            iIlosc++;
                        }
                        if (iIlosc > 0)
                        { iWys = iWys / iIlosc; }
                        else
                        {
                            iWys = 0;
                        }
                    }
                    catch
                    {
                        iWys = 0;
                        MessageBox.Show("Wyjatek" + i.ToString());
                    }
                    // Bars are drawn at half the value in pixels, so 70 makes a 35 px bar rising
                    // from the axis.
                    int iWysokosc = iWys / 2;
                    // Other lessons are yellow. The selected lesson is red, with a leader line
                    // from the top centre of its bar to a 20 px stroke 55 px above the axis, and
                    // its value is printed at x = 480 + (i + 10) * 2.
                    if (i != iIndex)
                    {
                        dc.FillRectangle(Brushes.Yellow, ixO + i * iSzer, iyO - iWysokosc, iSzer, iWysokosc);
                    }
                    else
                    {
                        dc.FillRectangle(Brushes.Red, ixO + i * iSzer, iyO - iWysokosc, iSzer, iWysokosc);

                        dc.DrawLine(Pens.Silver, ixO + i * iSzer + iSzer / 2, iyO - iWysokosc, ixO + (i + 5) * iSzer, iyO - 55);
                        dc.DrawLine(Pens.Silver, ixO + (i + 15) * iSzer, iyO - 55, ixO + (i + 5) * iSzer, iyO - 55);
                        dc.DrawString(iWys.ToString(), fnt10, Brushes.Gold, ixO + (i + 10) * iSzer, iyO - 70);
                    }
                    dc.DrawRectangle(Pens.Silver, ixO + i * iSzer, iyO - iWysokosc, iSzer, iWysokosc);

                }

                // Upper chart: same layout with its origin at (480, 90), built from field 11 of
                // each lesson block.
                ixO = 480;
                iyO = 90;
                iSzer = 2;
                dc.DrawLine(Pens.Silver, new Point(ixO, iyO), new Point(ixO, iyO - 60));
                dc.DrawLine(Pens.Silver, new Point(ixO, iyO), new Point(ixO + iSzer * 110, iyO));
                dc.DrawString(f1.stringi.strPodpowiedzi[26], fnt10, Brushes.Silver, ixO, iyO + 5);
                for (int i = 0; i < ListaZaliczonych.iMaxIndex; i++)
                {
                    int iWys;
                    try
                    {
                        if (f1.stringi.strDaneUserow[f1.PanelLog.iIndex][11 + i * iMnoznik] != "")
                        {
                            // Empty or unreadable values count as 0 here, with no message.
                            iWys = Convert.ToInt16(f1.stringi.strDaneUserow[f1.PanelLog.iIndex][11 + i * iMnoznik]);
                        }
                        else
                        {
                            iWys = 0;
                        }

                    }
                    catch
                    {
                        iWys = 0;
                    }
                    // Bars are scaled by 1/5, so a value of 150 gives a 30 px bar.
                    int iWysokosc = iWys / 5;
                    if (i != iIndex)
                    {
                        dc.FillRectangle(Brushes.Yellow, ixO + i * iSzer, iyO - iWysokosc, iSzer, iWysokosc);
                    }
                    else
                    {
                        dc.FillRectangle(Brushes.Red, ixO + i * iSzer, iyO - iWysokosc, iSzer, iWysokosc);

                        dc.DrawLine(Pens.Silver, ixO + i * iSzer + iSzer / 2, iyO - iWysokosc, ixO + (i + 5) * iSzer, iyO - 55);
                        dc.DrawLine(Pens.Silver, ixO + (i + 15) * iSzer, iyO - 55, ixO + (i + 5) * iSzer, iyO - 55);
                        dc.DrawString(iWys.ToString(), fnt10, Brushes.Gold, ixO + (i + 10) * iSzer, iyO - 70);
                    }
                    dc.DrawRectangle(Pens.Silver, ixO + i * iSzer, iyO - iWysokosc, iSzer, iWysokosc);

                }
                fnt10.Dispose();
                fnt12.Dispose();
            }
            

        }

        public Graphics GetDC()
        {
            return dc;
        }
        public void DrawDC()
        {
            Maindc.DrawImageUnscaled(bmp, 0, 0);
        }

        private void PanelStatystyki_Paint(object sender, PaintEventArgs e)
        {
            // Clearing before Draw gives each repaint a fresh canvas. On the first paint Draw only
            // creates Maindc, so a blank canvas is shown.
            dc.Clear(BackColor);
            Draw();
            DrawDC();
        }

        private void ListaZaliczonych_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Blank filler rows at or past iMaxIndex are ignored, and iIndex keeps its value. The
            // handler does not redraw, so a change appears on the next paint.
            if (ListaZaliczonych.SelectedIndex < this.ListaZaliczonych.iMaxIndex)
            {
                this.iIndex = ListaZaliczonych.SelectedIndex;
            }
        }

        public void Init(Form1 f)
        {
            this.f1 = f;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
                if (Maindc != null)
                    Maindc.Dispose();
                dc.Dispose();
                bmp.Dispose();
                // ClearMemory runs only while the assets are loaded, so the frames and sprite are
                // not released twice.
                if (!bIsClear)
                    ClearMemory();
                iaOgolny.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the lesson list at (16, 8), 136 x 420, with 30 px owner-drawn rows, and wires the
        /// selection and Paint events.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ListaZaliczonych = new SuperLista(this.components);
            this.SuspendLayout();
            // 
            // ListaZaliczonych
            // 
            this.ListaZaliczonych.BackColor = Color.FromArgb(0, 137, 202);
            this.ListaZaliczonych.BorderStyle = BorderStyle.None;
            this.ListaZaliczonych.DrawMode = DrawMode.OwnerDrawVariable;
            this.ListaZaliczonych.ItemHeight = 30;
            this.ListaZaliczonych.Location = new Point(16, 8);
            this.ListaZaliczonych.Name = "ListaZaliczonych";
            this.ListaZaliczonych.Size = new Size(136, 420);
            this.ListaZaliczonych.TabIndex = 0;
            this.ListaZaliczonych.SelectedIndexChanged += new EventHandler(this.ListaZaliczonych_SelectedIndexChanged);
            // 
            // PanelStatystyki
            // 
            this.BackColor = Color.White;
            this.Controls.AddRange(new Control[] {
            this.ListaZaliczonych});
            this.Name = "PanelStatystyki";
            this.Size = new Size(750, 450);
            this.Paint += new PaintEventHandler(this.PanelStatystyki_Paint);
            this.ResumeLayout(false);
        }
    }
}
