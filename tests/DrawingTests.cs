/*
 * Checks drawing details by reading pixels and sizes of rendered bar charts.
 */
using System.Drawing;
using Xunit;
using static BrasaRio.WebControl.Tests.Charts;

namespace BrasaRio.WebControl.Tests
{
	public class DrawingTests
	{
		[Fact]
		public void BarGradientEndsInImgBackColor()
		{
			WebChart chart = Bars("a", 10);
			// With both colours blue, the gradient runs blue to blue, so the whole bar should be
			// exactly blue.
			chart.ImgColor = chart.ImgBackColor = Color.Blue;
			int blue = 0;
			using (Bitmap picture = Picture(chart))
				for (int x = 0; x < picture.Width; x++)
					for (int y = 0; y < picture.Height; y++)
						if (picture.GetPixel(x, y).ToArgb() == Color.Blue.ToArgb()) blue++;
			// The bar is 20 wide and ten rows of 25 high.
			Assert.True(blue > 20 * 250 * 9 / 10, blue.ToString());
		}

		[Fact]
		public void FooterIsSetInFootFont()
		{
			WebChart small = Bars("a", 10), large = Bars("a", 10);
			large.FootFont = new Font(large.FootFont.FontFamily, 40);
			using (Bitmap a = Picture(small), b = Picture(large))
				Assert.True(b.Height > a.Height + 30);
		}
	}
}
