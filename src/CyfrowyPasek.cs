/*
 * A Windows Forms control draws a stacked bar gauge into a bitmap loaded from an image file, then
 * copies that bitmap onto the control. Callers push values through Draw. Draw stores the last
 * percent, bar count and gamma so the Paint handler can redraw them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
    


namespace Pisanie_Bezwzrokowe
{
	public class CyfrowyPasek : System.Windows.Forms.UserControl
	{
        private bool bInicjacja = false;
        public string strTitle;
        public string strAfterValue;
        public bool bAlignLeft = true;
        public float  fGamma = 1;
        public int    iPrc = 1;
        public int    iPoprzedniProcent = 0;
        public int    iPoprzedniMax = 0;
        float         fPoprzedniGamma = 0;
        public float  fMultiplikator = 1;
        private Graphics Maindc;
        private Graphics dc;
        private Bitmap bmp;
        private Font font = new Font("Verdana", 8f, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(238))); 
		private System.ComponentModel.Container components = null;

		public CyfrowyPasek()
		{
			InitializeComponent();
            // The path is relative to the process's working directory. The bitmap doubles as the
            // background and the drawing buffer for dc.
            bmp = new Bitmap("Graphics/podpowiedz.jpg");
            bmp.MakeTransparent(Color.White);
            dc = Graphics.FromImage(bmp);
		}

        public void Draw(int iProcent, int iMax)
        {
            // The first call only acquires the screen Graphics and draws nothing; drawing starts
            // from the next call or Paint event.
            if(bInicjacja == false)
            {
                Maindc = this.CreateGraphics();
                bInicjacja = true;
            }
            else
                if(iMax > 0 && (iProcent != iPoprzedniProcent || fGamma != fPoprzedniGamma))
                {
                    dc.Clear(Color.White);

                    float fKrok  = 255f/iMax;
                    // The division is done in integers before the float conversion: with Height
                    // 130 and iMax 4, each bar is 32 pixels and 2 pixels stay unused.
                    float fhKrok = this.Height/iMax;

                    for(int i=0; i<iMax; i++)
                    {
                        // fGamma*255 must round into 0..255, or FromArgb throws.
                        Pen   pn = new Pen(Color.FromArgb(System.Convert.ToInt16(fGamma*255f), System.Convert.ToInt16(fGamma*255f), System.Convert.ToInt16(fGamma*255f)), 1);
                        // With iMax 4 (fKrok 63.75), bar 2 gets (128,128,250).
                        Brush br = new SolidBrush(Color.FromArgb(System.Convert.ToInt16(255-i*fKrok), System.Convert.ToInt16(i*fKrok), 250));
                        float fx0 = 0;
                        // Widths shrink quadratically: with Width 72 and iMax 4, bar 2 spans
                        // 72-18=54 pixels.
                        float fx1 = this.Width - this.Width*(i*i)/(iMax*iMax);
                        if(bAlignLeft == false)
                        {
                            fx0 = this.Width * (i*i)/(iMax*iMax);
                            fx1 = this.Width;
                        }
                        // The threshold is 100*i/iMax in integers: with iMax 4 and iProcent 50,
                        // bars 0 and 1 are filled but bar 2 (threshold 50) is not.
                        if(iProcent > (100)*i/(iMax))
                            dc.FillRectangle(br, fx0, System.Convert.ToInt16(this.Height-(i+1)*fhKrok), fx1-fx0, System.Convert.ToInt16(fhKrok));
                        else
                            dc.FillRectangle(Brushes.Snow, fx0, System.Convert.ToInt16(this.Height-(i+1)*fhKrok), fx1-fx0, System.Convert.ToInt16(fhKrok));

                        dc.DrawRectangle(pn, fx0, System.Convert.ToInt16(this.Height-(i+1)*fhKrok), fx1-fx0, System.Convert.ToInt16(fhKrok));
                        pn.Dispose();
                        br.Dispose();
                    }

                    dc.DrawString(strTitle, font, Brushes.Black, 5, 5);
                    // fMultiplikator scales only the printed number, not the bars.
                    dc.DrawString((fMultiplikator*iProcent).ToString() + " " + strAfterValue, font, Brushes.Black, 10, 20);

                    this.Maindc.DrawImage(this.bmp, 0, 0);
                }

            // These are stored even when nothing was drawn, so Paint redraws the latest requested
            // values.
            iPoprzedniProcent = iProcent;
            iPoprzedniMax     = iMax;
            fPoprzedniGamma   = fGamma;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
				if( Maindc != null )
					Maindc.Dispose();
				dc.Dispose();
				bmp.Dispose();
				font.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.BackColor = System.Drawing.Color.White;
            this.Name = "CyfrowyPasek";
            this.Size = new System.Drawing.Size(72, 130);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CyfrowyPasek_Paint);
        }

		#endregion

        private void CyfrowyPasek_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Forgetting the stored gamma makes the change check in Draw pass, so the bars are
            // repainted with the same value.
            fPoprzedniGamma = -1;
            Draw(iPoprzedniProcent, iPoprzedniMax);           
        }

	}
}
