/*
 * Shows help topics: a list on the left holds topic titles, and the selected topic's title and
 * text are drawn beside an animated hand sprite under a translucent frame. Init must supply the
 * main form before the list is filled or anything is drawn, because the titles, texts and
 * background colour come from it. Each Draw composes the whole picture in an off-screen bitmap and
 * copies it straight to the control. The Paint event and a change of selection both trigger Draw.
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
    public class PanelPomocy : UserControl
    {
        /// <summary>
        /// Canvas for composition; dc draws on it and Draw copies it to the screen.
        /// </summary>
        private Bitmap bmp = new Bitmap("Graphics/podpowiedz.jpg");
        private Bitmap bmpRamka;
        private Graphics Maindc;
        private Graphics dc;
        private OpisSprajta Reka = new OpisSprajta();
        private Form1 f1;
        public SuperLista ListaPomocy;
        private IContainer components;
        /// <summary>
        /// True while the frame and sprite are not loaded; it keeps ClearMemory from releasing them
        /// twice.
        /// </summary>
        public bool bIsClear = true;
        public bool bCreated = false;
        public ImageAttributes iaOgolny;
        public ColorMatrix cmOgolny;

        public PanelPomocy()
        {
            InitializeComponent();
            bmp.MakeTransparent(Color.White);
            LoadBitmap();
            dc = Graphics.FromImage(bmp);
            cmOgolny = new ColorMatrix();
            iaOgolny = new ImageAttributes();
            // Matrix33 scales alpha, so the frame is drawn at 30% opacity.
            cmOgolny.Matrix33 = 0.3f;
            iaOgolny.SetColorMatrix(cmOgolny, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            iaOgolny.SetGamma(1, ColorAdjustType.Bitmap);

        }


        public void LoadBitmap()
        {
            #region Load bitmaps
            // Reloading first releases the frame and sprite loaded before.
            if (!bIsClear)
            {
                ClearMemory();
            }
            bmpRamka = new Bitmap("Graphics/StatystykiRamka.png");


            #region Sprajt reki

            Reka.PowierzchniaIdzie = new Bitmap("Graphics/Reka mysli.png");
            Reka.fAktualnaKlatka = 0;
            Reka.iWszystkieKlatki = 8;
            Reka.iSzerokosc = 256;
            Reka.iWysokosc = 256;
            Reka.iPozycjaY = 0;
            Reka.UstawKlatki();
            #endregion Sprajt reki

            #endregion Load bitmaps
            bIsClear = false;
        }
        public void ClearMemory()
        {
            bmpRamka.Dispose();
            Reka.Dispose();
            bIsClear = true;
        }
        /// <summary>
        /// Metoda rysująca obrazek na ekranie
        /// </summary>
        public void Draw()
        {

            // The screen surface is created once, and drawing continues in the same call.
            if (!bCreated)
            {
                Maindc = this.CreateGraphics();
                bCreated = true;
            }
            dc.Clear(f1.varEkranLekcji.clrTlo);
            // These fonts are created on every redraw and disposed at its end.
            Font fnt12 = new Font("Verdana", 12);
            Font fnt14 = new Font("Verdana", 14);
            Rectangle rCel = new Rectangle(250, 30, 500, 350);
            Rectangle rCel1 = new Rectangle(225, 0, 540, 420);
            // The sprite goes down first, then the frame at 30% opacity over it, then the topic
            // text on top.
            Reka.WyswietlSprajta(dc, Reka.PowierzchniaIdzie, rCel, 2f);
            dc.DrawImage(bmpRamka, rCel1, 0, 0, bmpRamka.Width, bmpRamka.Height, GraphicsUnit.Pixel, iaOgolny);
            // With no selection (index -1), only the sprite and the frame are shown.
            if (ListaPomocy.SelectedIndex > -1)
            {
                // List item i shows entry i + 1 of strPomoc, where field 1 is the title and field
                // 2 the body. This matches WypelnijListe only when entry 0 has no title and no
                // later entry is skipped.
                if (f1.stringi.strPomoc[ListaPomocy.SelectedIndex + 1][1] != null)
                {
                    dc.DrawString(f1.stringi.strPomoc[ListaPomocy.SelectedIndex + 1][1], fnt14, Brushes.Gold, 250, 30);
                }
                if (f1.stringi.strPomoc[ListaPomocy.SelectedIndex + 1][2] != null)
                {
                    Rectangle rRect = new Rectangle(250, 50, 500, 400);
                    // The body wraps inside a 500 x 400 rectangle below the title.
                    dc.DrawString(f1.stringi.strPomoc[ListaPomocy.SelectedIndex + 1][2], fnt12, Brushes.Aqua, rRect);
                }
            }
            // The finished canvas goes straight to the screen, so this panel needs no DrawDC call.
            Maindc.DrawImageUnscaled(bmp,0,0);
            fnt12.Dispose();
            fnt14.Dispose();
            

        }

        public void Init(Form1 f)
        {
            this.f1 = f;
        }
        /// <summary>
        /// Wypełnienie listy podpowiedzi tytułami tematów pomocy.
        /// </summary>
        public void WypelnijListe()
        {
            ListaPomocy.Items.Clear();
            // Only entries whose title is not null become list items, in strPomoc order.
            for (int i = 0; i < f1.stringi.ILE_POMOC; i++)
            {
                if (f1.stringi.strPomoc[i][1] != null)
                {
                    ListaPomocy.Items.Add(f1.stringi.strPomoc[i][1]);
                }
            }
        }
        /// <summary>
        /// Zdarzenie zmiany zaznaczonego wycinka listy podpowiedzi.
        /// </summary>
        private void ListaPomocy_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Redraws at once so that the text follows the selection.
            this.Draw();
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
                // The frame and sprite are released only if they are still loaded.
                if (!bIsClear)
                    ClearMemory();
                iaOgolny.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            #region New controls allocation and their initialization
            components = new System.ComponentModel.Container();

            ListaPomocy = new SuperLista( components);
            #endregion New controls allocation and their initialization

            #region Body of DesignerInitialize 
            this.SuspendLayout();

            // 
            // ListaPomocy
            // 
            this.ListaPomocy.BackColor = System.Drawing.Color.FromArgb(0, 137, 202);
            this.ListaPomocy.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ListaPomocy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ListaPomocy.ItemHeight = 20;
            this.ListaPomocy.Location = new System.Drawing.Point(8, 2);
            this.ListaPomocy.Name = "ListaPomocy";
            this.ListaPomocy.Size = new System.Drawing.Size(200, 440);
            this.ListaPomocy.TabIndex = 0;
            this.ListaPomocy.SelectedIndexChanged += new System.EventHandler(this.ListaPomocy_SelectedIndexChanged);
            // 
            // PanelPomocy
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.ListaPomocy });
            this.Location = new System.Drawing.Point(8, 85);
            this.Name = "PanelPomocy";
            this.Size = new System.Drawing.Size(800, 450);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelPomocy_Paint);
            this.ResumeLayout(false);
            #endregion Body of DesignerInitialize

        }
        #endregion Component Designer generated code

        private void PanelPomocy_Paint(object sender, PaintEventArgs e)
        {
            Draw();
        }
    }
}
