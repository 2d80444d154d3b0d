/*
 * Shows a lesson description frame with an animated hand sprite, composing each frame in an
 * off-screen bitmap and copying it to the control. The Paint handler clears the canvas, calls Draw
 * with the last vertical offset and then calls DrawDC. Draw creates the screen surface on its
 * first call and draws nothing on that call. LoadBitmap can run again to reload the frame and
 * sprite, and it releases the earlier ones first.
 */
#region Using directives

using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

#endregion Using directives

namespace Pisanie_Bezwzrokowe
{
    public class PanelOpisLekcji : UserControl
    {
        private Bitmap bmp = null;
        private Bitmap bmpRamka = null;
        OpisSprajta Reka = null;
        private Graphics Maindc;
        private Graphics dc;
        /// <summary>
        /// Vertical offset from the last Draw call, reused when the control repaints itself.
        /// </summary>
        private int iYlast;
        public float fLicznik = 0;
        public float fOkres = 0.1f;
        public ImageAttributes iaOgolny;
        public ColorMatrix cmOgolny;
        public bool bCreated = false;
        /// <summary>
        /// True while the frame and sprite are not loaded; LoadBitmap and ClearMemory keep it in
        /// step.
        /// </summary>
        public bool bIsClear = true;

        public PanelOpisLekcji()
        {
            InitializeComponent();
            bmp = new Bitmap("Graphics/podpowiedz.jpg");
            // The sprite holder must exist before LoadBitmap fills it in.
            Reka = new OpisSprajta();
            bmp.MakeTransparent(Color.White);
            LoadBitmap();
            cmOgolny = new ColorMatrix();
            iaOgolny = new ImageAttributes();
            // Matrix33 scales alpha, so the frame is drawn at 30% opacity; gamma 1 leaves the
            // colours unchanged.
            cmOgolny.Matrix33 = 0.3f;
            iaOgolny.SetColorMatrix(cmOgolny, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            iaOgolny.SetGamma(1, ColorAdjustType.Bitmap);
            dc = Graphics.FromImage(bmp);
        }
        public void LoadBitmap()
        {
            #region Load bitmaps
            if (!bIsClear)
            {
                ClearMemory();
            }
            bmpRamka = new Bitmap("Graphics/okienkoopis.png");


            // Sprajt

            Reka.PowierzchniaIdzie = new Bitmap("Graphics/reka klawiatura.png");
            // Pixels of this exact blue become transparent in the sprite sheet.
            Reka.PowierzchniaIdzie.MakeTransparent(Color.FromArgb(0, 137, 202));
            Reka.fAktualnaKlatka = 0;
            Reka.iWszystkieKlatki = 6;
            Reka.iSzerokosc = 256;
            Reka.iWysokosc = 256;
            Reka.iPozycjaY = 0;
            Reka.UstawKlatki();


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
        public void Draw(int iY)
        {

            iYlast = iY;
            // The first call only obtains the screen surface and returns, so nothing is composed
            // on that frame.
            if (!bCreated)
            {
                Maindc = this.CreateGraphics();
                bCreated = true;
                return;
            }


            Rectangle rCel = new Rectangle(0, iY, 500, 425);
            Rectangle rCel2 = new Rectangle(0, 80, 400, 400);
           
           // The sprite is drawn first so that the translucent frame lies over it.
           Reka.WyswietlSprajta(dc, Reka.PowierzchniaIdzie, rCel2, 2.01f);
            dc.DrawImage(bmpRamka, rCel, 0, 0, bmpRamka.Width, bmpRamka.Height, GraphicsUnit.Pixel, iaOgolny);



        }

        public Graphics GetDC()
        {
            return dc;
        }
        public void DrawDC()
        {
            Maindc.DrawImageUnscaled(bmp, 0, 0);
        }
        private void PanelOpisLekcji_Paint(object sender, PaintEventArgs e)
        {
            // Draw itself does not clear, so any call to Draw outside this handler draws over the
            // previous frame.
            dc.Clear(BackColor);
            Draw(iYlast);
            DrawDC();
        }

        protected override void Dispose(bool disposing)
        {
            bCreated = false;
            if (Maindc != null)
                Maindc.Dispose();
            dc.Dispose();
            bmp.Dispose();
            bmpRamka.Dispose();
            Reka.Dispose();
            iaOgolny.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            
            // 
            // PanelOpisLekcji
            // 
            this.Name = "PanelOpisLekcji";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelOpisLekcji_Paint);

        }
        #endregion Component Designer generated code
    }

}
