/*
 * Draws a fixed-height menu button from bitmap resources, picking a plain, hover or pressed skin
 * from the live mouse state on each paint and centring its caption over it. Height is held at 24
 * pixels by the parameterless constructor and by each resize, while width follows the layout.
 * Painting lays down the skin first, then calls the text routine so the caption lands on top, and
 * disposes the images, path, brush and font it used before returning.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

namespace Dorlalix.UserControls
{
	public class MainMenuButton : Dorlalix.UserControls.MenuButton
	{
		#region Designer code
	    private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		private	void InitializeComponent()	
		{
			this.components = new System.ComponentModel.Container();

		}
		#endregion

		public MainMenuButton( ) : base( )
		{
			//
			// Required by the Windows Form Designer
			//
			InitializeComponent();

			// Height is fixed at 24 pixels from the start; width keeps whatever the base
			// constructor left.
			this.Size = new Size( this.Width, 24);
		}
		/// <summary>
		/// This overload registers the button with the container but does not set the 24-pixel
		/// height itself.
		/// </summary>
		public MainMenuButton( IContainer container ) : base( )
		{
			container.Add( this );
			InitializeComponent();

		}
		protected override void OnResize( EventArgs e )
		{
			// A resize snaps height back to 24 and keeps the new width; since the reassignment
			// leaves the size unchanged, it raises no further resize.
			this.Size = new Size( this.Width, 24 );
		}

		protected override void OnPaint(PaintEventArgs args)
		{
			Graphics gr = args.Graphics;
			gr.SmoothingMode = SmoothingMode.AntiAlias;

			// Pressed needs the mouse captured by this button, the left button down and the cursor
			// inside the client area, so pressed always implies active.
			bool bPressed = this.Capture && ( ( Control.MouseButtons & MouseButtons.Left ) != 0 
				          && this.ClientRectangle.Contains( PointToClient( Control.MousePosition ) ));
			// Active means only that the cursor is over the button, whether or not a mouse button
			// is held.
			bool bActive = this.ClientRectangle.Contains( PointToClient( Control.MousePosition ) );

			Rectangle rect = this.ClientRectangle;
			GraphicsPath path = new GraphicsPath();

			path.AddRectangle(rect);

			ButtonRenderer.DrawParentBackground(gr, rect, this);
			
			Image imgLeft   = Dorlalix.UserControls.Properties.Resources.mhead_L1_rubber;
	       	Image imgRight  = Dorlalix.UserControls.Properties.Resources.mhead_L1_rubber;
			Image imgMiddle = Dorlalix.UserControls.Properties.Resources.mhead_L1_rubber;

			Image hovRight  = Dorlalix.UserControls.Properties.Resources.btn_hover_right;
			Image hovLeft   = Dorlalix.UserControls.Properties.Resources.btn_hover_left;
			Image hovMiddle = Dorlalix.UserControls.Properties.Resources.btn_hover_rubber;
			Image pressedLeft = Dorlalix.UserControls.Properties.Resources.btn_pressed_left;
			Image pressedRight = Dorlalix.UserControls.Properties.Resources.btn_pressed_right;
			Image pressedMiddle = Dorlalix.UserControls.Properties.Resources.btn_pressed_rubber;

			float wdt = this.Width;
			float hovRightWidth = hovRight.Width;
			float hovLeftWidth = hovLeft.Width;
			float hovMiddleWidth = hovMiddle.Width;
			
			// Space between the two end caps, e.g. a 120-pixel button with 6-pixel caps leaves 108
			// pixels; cap widths come from the hover images and are used for the pressed skin too.
			int hovRemainder = (int) (wdt - (hovRightWidth + hovLeftWidth));
			int x;
			int xPos = (int) wdt;

			Image imgLeftLoc = imgLeft;
			Image imgRightLoc = imgRight;
			Image imgMiddleLoc = imgMiddle;

			// Pressed is tested first because it can only be true when active is also true; in the
			// other order the pressed skin would never be chosen.
			if (bPressed) 
			{
				imgLeftLoc = pressedLeft;
				imgRightLoc = pressedRight;
				imgMiddleLoc = pressedMiddle;
			}
			else if (bActive) 
			{
				imgLeftLoc = hovLeft;
				imgRightLoc = hovRight;
				imgMiddleLoc = hovMiddle;
			}

			// Inactive buttons are filled by stamping the middle image at each pixel column from 0
			// through the width; active ones get left cap, repeated middle and right cap.
			if (!bActive) 
			{
				for (x = 0; x <= xPos ; x++ ) 
				{
					PointF hh = new PointF(0+x, 0);
					gr.DrawImage(imgMiddleLoc, hh);
				}
			}
			else
			{
				PointF hh  = new PointF(0, 0);

				gr.DrawImage(imgLeftLoc , hh);

				// The middle image is stamped one pixel apart from the end of the left cap onward,
				// and the right cap drawn afterwards covers any overlap.
				for (x = 0; x <= hovRemainder; x++ ) 
				{
					PointF hh1 = new PointF(hovLeftWidth+x, 0);
					gr.DrawImage(imgMiddleLoc, hh1);
				}
				
				hh  = new PointF(wdt - hovRightWidth, 0);

				gr.DrawImage(imgRightLoc , hh);
		
			}

			Drawtext(gr, rect);

			imgLeftLoc.Dispose();
			imgRightLoc.Dispose();
			imgMiddleLoc.Dispose();

			hovRight.Dispose();
			hovLeft.Dispose();
			hovMiddle.Dispose();
			pressedLeft.Dispose();
			pressedRight.Dispose();
			pressedMiddle.Dispose();

			imgLeft.Dispose();
			imgRight.Dispose();
			imgMiddle.Dispose();
		
			path.Dispose();
		}
		#region Text color and drawing 
		private void Drawtext( Graphics gr, Rectangle rect )
		{
			Color darker = Color.FromArgb(30, 57, 91);
			Color lighter = Color.FromArgb(186,198,211);
			Color focus = Color.FromArgb(0,125,255);

			// The focus colour overrides both the enabled and disabled colours, so a focused
			// disabled button still shows it.
			Color text = this.Enabled ? darker : lighter;
			if (this.Focused) text = focus;
			Brush textBrush = new System.Drawing.SolidBrush( text );
			StringFormat strFormat = new StringFormat( );
						 strFormat.Alignment = StringAlignment.Center;
						 strFormat.LineAlignment = StringAlignment.Center;
			gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			
			System.Drawing.Font fnt = new Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
			// The caption is centred both horizontally and vertically in the whole client
			// rectangle.
			gr.DrawString( this.Text, fnt, textBrush , rect, strFormat );

			textBrush.Dispose();
			strFormat.Dispose();
			fnt.Dispose();
		}
		#endregion
	}
}
