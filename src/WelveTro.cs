/*
 * Paints a control as a rounded rectangle filled with a linear gradient between two colors, with
 * an optional triangular blend and an optional one-pixel border. Each appearance property setter
 * stores its value and invalidates, so OnPaint redraws using the new settings. OnPaint turns on
 * antialiasing, fills the background, draws the border only for the fixed-single style, then
 * restores the smoothing mode. Both the fill and the border take their outline from GetPath. The
 * fill step also sets the control's Region to the fill path, so the area outside the rounded
 * corners is cut away from the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design.Behavior;

namespace DalteTo
{
	public class WelveTroDesigner: ControlDesigner
	{
		public WelveTroDesigner()
		{
		}
	}

	[Designer(typeof(WelveTroDesigner))]
	public class WelveTro: System.Windows.Forms.Control
	{
		public enum ShapeBorderStyles 
		{
			ShapeBSNone			= 0,
			ShapeBSFixedSingle	= 1
		}

		private Color _color1 = Color.LightSteelBlue;
		private Color _color2 = Color.Black;
		private Color _borderColor = Color.Black;
		private float _angle = 90;
		private int _radius = 20;
		private ShapeBorderStyles _borderStyle = ShapeBorderStyles.ShapeBSNone;
		private bool _swirlColors = false;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WelveTro()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Avoids flicker
            SetStyle(ControlStyles.Opaque, true);
            // ResizeRedraw repaints the whole control on every resize, so the gradient, outline
            // and Region follow the new size.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint | 
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.DoubleBuffer, true);
            UpdateStyles();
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
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		[
			Bindable(true),
			Category("Appearance"),
			Description("First Background Gradient Color")
		]

		public Color BackgroundGradientColor1
		{
			get 
			{
				return _color1;
			}
			set
			{
				_color1 = value;
				this.Invalidate();
			}
		}

		[
			Bindable(true),
			Category("Appearance"),     
			Description("Second Background Gradient Color")
		]
		public Color BackgroundGradientColor2
		{
			get 
			{
				return _color2;
			}
			set
			{
				_color2 = value;
				this.Invalidate();
			}
		}

		[
			Bindable(true),
			Category("Appearance"),     
			Description("Border Color")
		]
		public Color BorderColor
		{
			get 
			{
				return _borderColor;
			}
			set
			{
				_borderColor = value;
				this.Invalidate();
			}
		}
	
		[
			Bindable(true),
			Category("Appearance"),   
			DefaultValue(90.0f),  
			Description("Background Gradient Angle")
		]
		public float BackgroundGradientAngle
		{
			get 
			{
				return _angle;
			}
			set
			{
				_angle = value;
				this.Invalidate();
			}
		}
		[
			Bindable(true),
			Category("Appearance"),     
			Description("Style of border to be drawn around control"),
			DefaultValue(ShapeBorderStyles.ShapeBSNone)
		]
		public ShapeBorderStyles ShapeBorderStyle
		{
			get 
			{
				return _borderStyle;
			}
			set 
			{
				_borderStyle = value;
				this.Invalidate();
			}
		}

		[
			Bindable(true),
			Category("Appearance"),     
			Description("Swirl/Twist colors in Background Gradient"),
			DefaultValue(false)
		]
		public bool SwirlColors
		{
			get 
			{
				return _swirlColors;
			}
			set
			{
				_swirlColors = value;
				this.Invalidate();
			}
		}
		
		[
			Bindable(true),
			Category("Layout"),
			DefaultValue(20),
			Description("Radius of rounded borders")
		]
		public int Radius
		{
			get 
			{
				return _radius;
			}
			set 
			{
				// No range check is made here; zero or negative values reach GetPath, which then
				// draws square corners.
				_radius = value;
				this.Invalidate();
			}
		}
		

	
		protected override void OnPaint(PaintEventArgs e)
		{
			// The Graphics belongs to the paint event, so its smoothing mode is put back after
			// drawing.
			SmoothingMode oldMode = e.Graphics.SmoothingMode;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			DrawShapeBackground( e.Graphics );
			if ( _borderStyle == ShapeBorderStyles.ShapeBSFixedSingle )
				DrawBorder( e.Graphics ); 

			e.Graphics.SmoothingMode = oldMode;
		}

		private void DrawShapeBackground(Graphics g)
		{  
			Rectangle rc = ClientRectangle;
			rc.X = rc.X + 1;
			rc.Y = rc.Y + 1;
			// The fill is inset one pixel on each side, so a 100x50 client area gives a rectangle
			// at (1,1), 98x48. Too small a control returns early and keeps its previous Region.
			rc.Width = rc.Width - 2;
			rc.Height = rc.Height - 2;
			if ( rc.Width <= 0 || rc.Height <= 0 )
				return;
			GraphicsPath path = GetPath(rc,_radius);
			using (LinearGradientBrush br = new LinearGradientBrush(rc,_color1,_color2,_angle))
			{
				br.GammaCorrection = true;
				if ( _swirlColors == true )
					br.SetBlendTriangularShape(0.5f,0.75f);
				br.WrapMode = WrapMode.Tile;
				g.FillPath(br,path);
			}

			Region oldRegion = this.Region;
			// The Region is rebuilt on each paint from the same path that was filled; the previous
			// one is disposed only after the new one is set.
			this.Region = new Region(path);
			if ( oldRegion != null )
				oldRegion.Dispose();
			path.Dispose();
		}


		private void DrawBorder(Graphics g)
		{
			Rectangle rc = ClientRectangle;
			rc.X = rc.X + 1;
			rc.Y = rc.Y + 1;
			// Three pixels are taken from the size instead of two because the pen strokes on the
			// path itself. For a 100x50 client area the right edge lands at x=98, inside the
			// control, while the fill reaches x=99.
			rc.Width = rc.Width - 3;
			rc.Height = rc.Height - 3;
			if ( rc.Width <= 0 || rc.Height <= 0 )
				return;
			using (GraphicsPath path = GetPath(rc,_radius))
			using (Pen pen = new Pen( _borderColor ) )
			{
				g.DrawPath(pen,path);
			}
		}
		
		protected GraphicsPath GetPath(Rectangle rc,int r)
		{
			int x = rc.X;
			int y = rc.Y;
			int width = rc.Width;
			int height = rc.Height;

			// AddArc takes the size of the arc's bounding box, so the radius is doubled to a
			// diameter. Radius 20 gives 40, which fits 98x48. Radius 30 gives 60, which is clamped
			// to the height of 48, so the short sides become full half-circles.
			r <<=1;
			GraphicsPath path = new GraphicsPath();
			if ( r > 0 )
			{
				if ( r > height )
				{
					r = height;
				}
				if ( r > width )
				{
					r = width;
				}

				// Quarter arcs run clockwise from the top-left corner. Consecutive arcs are joined
				// by straight edges, and CloseFigure joins the last arc back to the first.
				path.AddArc(x,y,r,r,180,90);
				path.AddArc(x + width - r,y,r,r,270,90);
				path.AddArc(x + width - r,y + height - r,r,r,0,90);
				path.AddArc(x,y + height - r,r,r,90,90);
				path.CloseFigure();
			}
			else
			{
				path.AddRectangle(rc);
			}
			return path;
		}

	}
}
