/*
 * Plays an animated credits screen: each call to Draw repaints an off-screen bitmap, and DrawDC
 * copies that bitmap to the control's surface. The animation is a state machine kept in iFaza. In
 * phase 0 the lines of f1.stringi.strAbout are revealed three characters per call, one line at a
 * time. Phases 1 to 3 then fade in three logos one after another by raising their alpha. Draw is
 * meant to be called once per frame, and DrawDC shows only what the last Draw composed on the
 * canvas over bmp.
 */
#region Using directives

using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;

#endregion Using directives

namespace Pisanie_Bezwzrokowe
{
    public class Panel : UserControl
    {
        /// <summary>
        /// Holds the line being typed; it is rebuilt on every phase-0 frame.
        /// </summary>
        private StringBuilder sbLocal;
        /// <summary>
        /// Drawing surface of the control itself, created in Draw once the control is visible;
        /// DrawDC draws through it.
        /// </summary>
        private Graphics Maindc;
        /// <summary>
        /// Off-screen surface over bmp; every frame is composed here before DrawDC puts it on
        /// screen.
        /// </summary>
        private Graphics dc;
        private Form1 f1;
        private Bitmap bmp = null;
        private Bitmap bmpLogoAktywni = null;
        private Bitmap bmpLogoObtevan = null;
        private Bitmap bmpLogoPlay = null;
        private Bitmap bmpRamka = null;
        /// <summary>
        /// Number of characters of the current line already revealed; it steps by 3 and restarts at
        /// 0 for each new line.
        /// </summary>
        private int iLicznik = 0;
        /// <summary>
        /// Index into strAbout of the line being typed; all lines before it are drawn in full.
        /// </summary>
        private int iLinia = 0;
        /// <summary>
        /// Animation phase: 0 types the text, and 1, 2 and 3 fade in the first, second and third
        /// logo; phase 3 is final.
        /// </summary>
        private int iFaza = 0;
        public ImageAttributes iaBmp;
        public ColorMatrix cmBmp;
        /// <summary>
        /// Alpha of each logo, from 0 (invisible) to 1; it is put into Matrix33 of cmBmp before
        /// that logo is drawn.
        /// </summary>
        public float fGammaA = 0;
        public float fGammaB = 0;
        public float fGammaC = 0;
        private bool bCreated = false;
        private Font fntCourier = new Font("Courier New", 12);
        private Font fnt12 = new Font("Verdana", 12);

        public Panel(Form1 f)
        {
            InitializeComponent();
            f1 = f;
            // The bitmaps must exist before dc is created over bmp.
            LoadBitmap();
            dc = Graphics.FromImage(bmp);
            // A new ColorMatrix is the identity, so only Matrix33, the alpha scale, changes per
            // logo.
            cmBmp = new ColorMatrix();
            iaBmp = new ImageAttributes();
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (Maindc != null)
                    Maindc.Dispose();
                dc.Dispose();
                bmp.Dispose();
                bmpLogoAktywni.Dispose();
                bmpLogoObtevan.Dispose();
                bmpLogoPlay.Dispose();
                bmpRamka.Dispose();
                fnt12.Dispose();
                fntCourier.Dispose();
                iaBmp.Dispose();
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
            this.BackColor = System.Drawing.Color.White;
            this.Name = "Panel";
            this.Size = new System.Drawing.Size(782, 420);
        }
        #endregion Component Designer generated code

        public void LoadBitmap()
        {
            #region Load bitmaps

            bmp = new Bitmap("Graphics/podpowiedz.jpg");
            bmpLogoObtevan = new Bitmap("Graphics/Logoobtevan.png");
            bmpLogoAktywni = new Bitmap("Graphics/Logoaktywni.gif");
            bmpLogoPlay = new Bitmap("Graphics/PlayLogo.png");
            bmpRamka = new Bitmap("Graphics/Ramka5.png");
            bmp.MakeTransparent(Color.WhiteSmoke);

            #endregion Load bitmaps

        }

        /// <summary>
        /// Metoda rysująca obrazek na ekranie
        /// </summary>
        public void Draw()
        {

            // The screen surface is obtained once, and only after the control becomes visible.
            if (this.Visible && !bCreated)
            {
                Maindc = this.CreateGraphics();
                bCreated = true;
            }
            // Each frame starts from a blank canvas, so earlier frames leave nothing behind.
            dc.Clear(f1.varEkranLekcji.clrTlo);
            dc.DrawImageUnscaled(bmpRamka, 20, 0);
            // Logos are drawn before the text, so a phase change made by WyswietlTekst reaches the
            // logos on the next frame.
            WyswietlLogo();
            WyswietlTekst();

        }

        public Graphics GetDC()
        {
            return dc;
        }

        public void DrawDC()
        {
            Maindc.DrawImageUnscaled(bmp, 0, 0);
        }

        /// <summary>
        /// Rysuje tekst po lekcji.
        /// </summary>
        private void WyswietlTekst()
        {
            Color clrCieniTlo = Color.SteelBlue;
            // Finished lines are centred on x = 400 at about 10 px per character. A 30-character
            // line starts at 400 - 300/2 = 250, and line k sits at y = 120 + 20k.
            for (int k = 0; k < iLinia; k++)
            {
                SolidBrush sb = new SolidBrush(clrCieniTlo);
                dc.DrawString(f1.stringi.strAbout[k], fnt12, sb, 400 - 10 * f1.stringi.strAbout[k].Length / 2, 120 + k * 20);
                sb.Dispose();
            }
            //Wyświetlanie linii tekstu po znaczku.
            if (iFaza == 0)
            {
                sbLocal = new StringBuilder();
                sbLocal.Append(f1.stringi.strAbout[iLinia]);
                // Only the first iLicznik characters are drawn, centred by the same rule, so the
                // visible part stays centred as it grows.
                dc.DrawString(sbLocal.ToString(0, iLicznik), fnt12, Brushes.LightSteelBlue,
                    400 - 10 * sbLocal.ToString(0, iLicznik).Length / 2, 120 + iLinia * 20);
                // Advancing only while iLicznik < length - 2 keeps iLicznik at most the length.
                // For a 10-character line it goes 0, 3, 6, 9, and at 9 the line counts as done.
                if (iLicznik < f1.stringi.strAbout[iLinia].Length - 2)
                {
                    iLicznik += 3;
                }
                else
                {
                    // A null entry after the current line ends the text. iLinia then moves past
                    // the last line, so the loop above draws every line, and phase 1 starts the
                    // logo fade.
                    if (f1.stringi.strAbout[iLinia + 1] != null)
                    {
                        iLicznik = 0;
                        iLinia++;
                    }
                    else
                    {
                        iLinia++;
                        iFaza = 1;
                    }
                }
            }
        }
        /// <summary>
        /// Wyświetla logo Obtevan
        /// </summary>
        private void WyswietlLogo()
        {
            Rectangle rCel = new Rectangle(40, 20, 290, 62);
            Rectangle rCel2 = new Rectangle(355, 10, 96, 100);
            Rectangle rCel3 = new Rectangle(450, 10, 300, 72);

            // Each phase adds 0.05 to its alpha per call, so a logo takes about 20 frames to
            // appear; reaching 0.95 snaps the alpha to 1 and hands over to the next phase.
            if (iFaza == 1)
            {
                if (fGammaA < 0.95) { fGammaA += 0.05f; }
                else
                {
                    fGammaA = 1;
                    iFaza = 2;
                }
            }
            if (iFaza == 2)
            {
                if (fGammaB < 0.95) { fGammaB += 0.05f; }
                else
                {
                    fGammaB = 1;
                    iFaza = 3;
                }
            }
            if (iFaza == 3)
            {
                if (fGammaC < 0.95) { fGammaC += 0.05f; }
                else
                {
                    fGammaC = 1;
                    // Phase 3 keeps itself, so after the last fade all three alphas stay at 1 and
                    // the logos no longer change.
                    iFaza = 3;
                }
            }            
            // One ColorMatrix and one ImageAttributes serve all three logos, so SetColorMatrix
            // must run again before each DrawImage. Logos not yet reached are drawn with alpha 0
            // and stay invisible.
            cmBmp.Matrix33 = fGammaA;
            iaBmp.SetColorMatrix(cmBmp, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            dc.DrawImage(bmpLogoObtevan, rCel, 0, 0, bmpLogoObtevan.Width, bmpLogoObtevan.Height, GraphicsUnit.Pixel, iaBmp);
            cmBmp.Matrix33 = fGammaB;
            iaBmp.SetColorMatrix(cmBmp, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            dc.DrawImage(bmpLogoPlay, rCel2, 0, 0, bmpLogoPlay.Width, bmpLogoPlay.Height, GraphicsUnit.Pixel, iaBmp);
            cmBmp.Matrix33 = fGammaC;
            iaBmp.SetColorMatrix(cmBmp, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            dc.DrawImage(bmpLogoAktywni, rCel3, 0, 0, bmpLogoAktywni.Width, bmpLogoAktywni.Height, GraphicsUnit.Pixel, iaBmp);
        }
    }
}
