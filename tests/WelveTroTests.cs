/*
 * These xUnit tests check WelveTro by drawing it into bitmaps and comparing sample pixels within a
 * colour tolerance. They also check the control's Region after each paint, repainting after a
 * property change on a shown form, and which designer a design surface gives the control.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace DalteTo
{
	public class WelveTroTests
	{
		/// <summary>
		/// Draws the whole control into a new bitmap of the same size, so bitmap pixels match
		/// control coordinates; the caller disposes the bitmap.
		/// </summary>
		private static Bitmap Paint(WelveTro control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
			return bitmap;
		}

		/// <summary>
		/// Adds up the absolute red, green and blue differences and ignores alpha; for example, Red
		/// (255,0,0) against (230,10,5) gives 25+10+5=40, which passes the limit of 45.
		/// </summary>
		private static void AssertNear(Color expected, Color actual)
		{
			int distance = Math.Abs(expected.R - actual.R) + Math.Abs(expected.G - actual.G) + Math.Abs(expected.B - actual.B);
			Assert.True(distance <= 45, "expected near " + expected + ", got " + actual);
		}

		[Fact]
		public void GradientRunsFromColor1ToColor2AtTheAngle()
		{
			using (WelveTro control = new WelveTro { Size = new Size(100, 60) })
			{
				using (Bitmap bitmap = Paint(control))
				{
					// With the default angle, the test expects LightSteelBlue at the top and Black
					// at the bottom; the samples sit three pixels inside the 60-pixel height to
					// keep clear of the outline.
					AssertNear(Color.LightSteelBlue, bitmap.GetPixel(50, 3));
					AssertNear(Color.Black, bitmap.GetPixel(50, 57));
				}
				// An angle of 0 makes the gradient run left to right, so the samples move to the
				// left and right edges at mid-height.
				control.BackgroundGradientAngle = 0;
				using (Bitmap bitmap = Paint(control))
				{
					AssertNear(Color.LightSteelBlue, bitmap.GetPixel(3, 30));
					AssertNear(Color.Black, bitmap.GetPixel(96, 30));
				}
				// A control too small to fill, with a border, paints without throwing.
				control.ShapeBorderStyle = WelveTro.ShapeBorderStyles.ShapeBSFixedSingle;
				// A width of 2 or a height of 1 leaves no inner area once a border is drawn.
				foreach (Size size in new Size[] { new Size(2, 60), new Size(100, 1) })
				{
					control.Size = size;
					Paint(control).Dispose();
				}
			}
		}

		[Fact]
		public void RegionFollowsTheRoundedOutline()
		{
			using (WelveTro control = new WelveTro { Size = new Size(100, 60) })
			{
				Paint(control).Dispose();
				Assert.True(control.Region.IsVisible(50, 30));
				// The rounded corner cuts pixel (1,1) out of the region, while a zero radius keeps
				// it in.
				Assert.False(control.Region.IsVisible(1, 1));

				control.Radius = 0;
				Paint(control).Dispose();
				Assert.True(control.Region.IsVisible(1, 1));

				// The radius is far larger than either side, yet the test expects the region to
				// stay inside the client rectangle and to cover the centre, for both wide and tall
				// shapes.
				control.Radius = 1000;
				foreach (Size size in new Size[] { new Size(300, 60), new Size(60, 300) })
				{
					control.Size = size;
					Paint(control).Dispose();
					using (Graphics g = control.CreateGraphics())
					{
						RectangleF bounds = control.Region.GetBounds(g);
						Assert.True(control.ClientRectangle.Contains(Rectangle.Round(bounds)), "bounds " + bounds);
					}
					Assert.True(control.Region.IsVisible(size.Width / 2, size.Height / 2));
				}
			}
		}

		[Fact]
		public void BorderIsPaintedOnlyWithFixedSingle()
		{
			using (WelveTro control = new WelveTro { Size = new Size(100, 60), BorderColor = Color.Red })
			{
				using (Bitmap bitmap = Paint(control))
					AssertNear(Color.LightSteelBlue, bitmap.GetPixel(50, 1));
				control.ShapeBorderStyle = WelveTro.ShapeBorderStyles.ShapeBSFixedSingle;
				using (Bitmap bitmap = Paint(control))
					AssertNear(Color.Red, bitmap.GetPixel(50, 1));
			}
		}

		[Fact]
		public void SwirlTurnsTheGradientBackAtTheFarEdge()
		{
			using (WelveTro control = new WelveTro { Size = new Size(100, 60), SwirlColors = true })
			using (Bitmap bitmap = Paint(control))
			{
				AssertNear(Color.LightSteelBlue, bitmap.GetPixel(50, 57));
				// With swirl on, the bottom returns to the first colour, and the middle must be
				// less than half as bright as the bottom.
				Assert.True(bitmap.GetPixel(50, 30).GetBrightness() < bitmap.GetPixel(50, 57).GetBrightness() / 2);
			}
		}

		[Fact]
		public void PropertyChangeRepaintsAShownControl()
		{
			using (Form form = new Form())
			{
				WelveTro control = new WelveTro { Size = new Size(100, 60) };
				form.Controls.Add(control);
				form.Show();
				// The control rebuilds its Region each time it paints, so the Region shows a repaint.
				WaitFor(() => control.Region != null);
				Assert.False(control.Region.IsVisible(1, 1));

				control.Radius = 0;
				WaitFor(() => control.Region.IsVisible(1, 1));
				Assert.True(control.Region.IsVisible(1, 1));
			}
		}

		/// <summary>
		/// Pumps messages until the condition holds or five seconds pass; it returns quietly on
		/// timeout, so the assertion after it reports the failure.
		/// </summary>
		private static void WaitFor(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(5);
			while (!done() && DateTime.Now < end)
				Application.DoEvents();
		}

		[Fact]
		public void DesignerHostGivesTheControlItsDesigner()
		{
			using (DesignSurface surface = new DesignSurface(typeof(Form)))
			{
				IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				WelveTro control = (WelveTro)host.CreateComponent(typeof(WelveTro));
				Assert.IsType<WelveTroDesigner>(host.GetDesigner(control));
			}
		}
	}
}
