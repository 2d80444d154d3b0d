/*
 * Owner-drawn ListBox that paints each item over a button bitmap, with a separate bitmap for the
 * focused item. It prints the item text in black or silver according to the bZaliczone flag at the
 * same index. It also records hover state and the last mouse position for other code to read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Pisanie_Bezwzrokowe
{
	/// <summary>
	/// Summary description for SuperLista.
	/// </summary>
	public partial class SuperLista : ListBox
	{
		public int iMaxIndex = 1, iWykonany = 1;
		/// <summary>
		/// Per-index flag, where false greys the item. The container constructor sets all 500 to
		/// true.
		/// </summary>
		public bool[] bZaliczone;
		public bool bHover = false, bZainicjowanoHover = false;
		public Point Mouse;
		private bool bLoaded = false;
		private Bitmap bmpPrzycisk, bmpPrzyciskL;

		public SuperLista(System.ComponentModel.IContainer container)
		{	
			///
			/// Required for Winforms Designer support
			///
			
			container.Add(this);
			InitializeComponent();

			this.bZaliczone = new bool[500];
			for (int i = 0; i < 500; i++)
				this.bZaliczone[i] = true;
			this.Font = new Font ("Verdana", 11);

			
			try
			{
				bmpPrzycisk = new Bitmap ("Graphics/ListItem.png");
				bmpPrzyciskL = new Bitmap ("Graphics/FocusedListItem.png");
				// Set only when both images load; otherwise DrawItem paints nothing.
				this.bLoaded = true;
			}
			catch
			{
				;
			}
			
		}

		/// <summary>
		/// Leaves bZaliczone null and the bitmaps unloaded, so bLoaded stays false and items are
		/// not drawn.
		/// </summary>
		public SuperLista ()
		{
			InitializeComponent ();
		}

		private void InitializeComponent()
		{
			this.BackColor = Color.White;
			this.DrawMode = DrawMode.OwnerDrawVariable;
			this.ItemHeight = 20;
			this.MouseHover += new System.EventHandler(this.SuperLista_MouseHover_1);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SuperLista_MouseMove_1);
			this.MouseLeave += new System.EventHandler(this.SuperLista_MouseLeave);
			this.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.SuperLista_DrawItem);

		}

		public void SuperLista_DrawItem(System.Object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			if (bLoaded)
			{
				// The focused background is shifted one pixel right and down and keeps the size of
				// the item bounds.
				Rectangle rec = new Rectangle (e.Bounds.Left + 1, e.Bounds.Top +1 ,
					e.Bounds.Right - e.Bounds.Left, e.Bounds.Bottom - e.Bounds.Top);
				

				if((e.State & DrawItemState.Focus) == 0)
				{
					e.Graphics.DrawImage (bmpPrzycisk, e.Bounds);
					
				}
				else 
				{
					e.Graphics.DrawImage (bmpPrzyciskL, rec);
				}

				// The index is -1 when there is no item to draw.
				if (e.Index > -1)
					if (Items [e.Index] != null)
					{
						if (bZaliczone [e.Index])
							e.Graphics.DrawString (Items [e.Index].ToString(), Font, Brushes.Black ,e.Bounds.Left, e.Bounds.Top);
						else
							e.Graphics.DrawString (Items [e.Index].ToString(), Font, Brushes.Silver ,e.Bounds.Left, e.Bounds.Top);

					}

			}
		}

		
		
		private void SuperLista_MouseHover_1(object sender, System.EventArgs e)
		{
			this.bHover = true;
		
		}

		private void SuperLista_MouseLeave(object sender, System.EventArgs e)
		{
			this.bHover = false;
		}

		private void SuperLista_MouseMove_1(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.Mouse = new Point(e.X, e.Y);
		}
	}
}
