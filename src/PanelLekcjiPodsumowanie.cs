/*
 * Double-buffered panel for the lesson summary. Callers draw into an off-screen bitmap through
 * GetDC, call Draw to add the summary frame image, and then DrawDC copies the bitmap onto the
 * control. The first Draw call only creates the on-screen Graphics and draws nothing, so it must
 * run before DrawDC is used. Later calls paint the frame image at 30% opacity, shifted vertically
 * by the given offset.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Pisanie_Bezwzrokowe
{
	public class PanelLekcjiPodsumowanie: UserControl
	{
        /// <summary>
        /// Maindc targets the control itself, while dc targets the bmp buffer.
        /// </summary>
        private Graphics Maindc;
        private Graphics dc;

        Bitmap bmpPodsumowanie = null;
        Bitmap bmp = null;
        Bitmap bmpLogoAktywni = null;
        Bitmap bmpLogoObtevan = null;
        public bool bCreated = false;
        public float fOkres = 0.1f;
        public ImageAttributes iaGora;
        public ImageAttributes iaDol;
        public ColorMatrix cmDefault;
        public ColorMatrix cm2Default;
        private System.ComponentModel.Container components = null;

        public PanelLekcjiPodsumowanie()
        {          
            InitializeComponent();
            LoadBitmap();
            // The buffer takes its size from the loaded image; the caller clears its content each
            // frame.
            dc = Graphics.FromImage(bmp);
            cmDefault = new ColorMatrix();            
            cm2Default = new ColorMatrix();
            iaDol = new ImageAttributes();
            iaGora = new ImageAttributes();
        }
        public void LoadBitmap()
        {
            // White pixels of bmp are made transparent before any drawing.
            bmp = new Bitmap("Graphics/podpowiedz.jpg");
            bmpPodsumowanie = new Bitmap("Graphics/okienkoopis.png");
            bmpLogoObtevan = new Bitmap("Graphics/Logoobtevan.png");
            bmpLogoAktywni = new Bitmap("Graphics/Logoaktywni.gif");
            bmp.MakeTransparent(Color.White);                                                                                            
        }
 
        public void Draw(int iY)//technika double buffering
        {
            if (!bCreated)
            {
                Maindc = this.CreateGraphics();
                bCreated = true;
            }
            else
            {
                // Matrix33 scales alpha, so the frame image is drawn at 30% opacity.
                cmDefault.Matrix33 = 0.3f;
                iaGora.SetColorMatrix(cmDefault, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                iaGora.SetGamma(1f, ColorAdjustType.Bitmap);                                   
                // iY is the slide offset. At the caller's rest value of 132, the image top sits at
                // y 7.
                Rectangle destin = new Rectangle(0, iY - 125, 738, 420);//punkt podsumowania linie rozmiar
                dc.DrawImage(bmpPodsumowanie, destin, 0, 0, bmpPodsumowanie.Width, bmpPodsumowanie.Height, GraphicsUnit.Pixel, iaGora);
            }
        }

        public Graphics GetDC()
        {
            return dc;
        }
        public void DrawDC()
        {
            // Copies the whole buffer at (0,0). Maindc exists only after the first Draw call.
            Maindc.DrawImage(bmp, 0, 0);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Maindc is null if Draw never ran.
                if (Maindc != null)
                    Maindc.Dispose();
                dc.Dispose();
                bmp.Dispose();
                bmpPodsumowanie.Dispose();
                bmpLogoObtevan.Dispose();
                bmpLogoAktywni.Dispose();
                iaGora.Dispose();
                iaDol.Dispose();
            }
            base.Dispose(disposing);
        }      
	}
}
