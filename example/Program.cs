/*
 * Shows three WelveTro controls side by side on one form: one with default settings, one with a
 * red single border and a swirled gold-to-dark-green gradient at 45 degrees, and one with square
 * corners and a border.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalteTo
{
	public static class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Form form = new Form();
			form.Text = "WelveTro";
			form.ClientSize = new Size(500, 180);

			WelveTro plain = new WelveTro();
			plain.SetBounds(20, 20, 140, 140);

			WelveTro swirled = new WelveTro();
			swirled.SetBounds(180, 20, 140, 140);
			swirled.ShapeBorderStyle = WelveTro.ShapeBorderStyles.ShapeBSFixedSingle;
			swirled.BorderColor = Color.Red;
			swirled.SwirlColors = true;
			swirled.BackgroundGradientAngle = 45;
			swirled.BackgroundGradientColor1 = Color.Gold;
			swirled.BackgroundGradientColor2 = Color.DarkGreen;

			WelveTro square = new WelveTro();
			square.SetBounds(340, 20, 140, 140);
			square.Radius = 0;
			square.ShapeBorderStyle = WelveTro.ShapeBorderStyles.ShapeBSFixedSingle;

			form.Controls.AddRange(new Control[] { plain, swirled, square });
			Application.Run(form);
		}
	}
}
