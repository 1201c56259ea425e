/*
 * Renders charts of each kind and classifies the results by picture size. 300×100 marks the empty
 * picture and 800×50 the error picture. The tests check that real data avoids both sizes, that
 * missing or refused data yields them in PNG, and that each ImgFormat produces bytes with its own
 * file signature.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BrasaRio.WebControl.Class;
using Xunit;
using static BrasaRio.WebControl.Tests.Charts;

namespace BrasaRio.WebControl.Tests
{
	public class RenderTests
	{
		[Fact]
		public void EachChartTypeDrawsAPictureOfItsData()
		{
			WebChart uneven = Grouped(ImgClass.Curve, new[] { "网站", "应用" });
			((NoSortHashtable)uneven.ImageDataGroup[1]).Add("c", 7);
			var charts = new[]
			{
				Bars("一月", 120, "二月", -40),
				Grouped(ImgClass.Pillar, new[] { "2025", "2026" }),
				Pie("a", 1, "b", 3),
				Grouped(ImgClass.Curve, new[] { "网站", "应用" }),
				uneven,
			};
			foreach (WebChart chart in charts)
				using (Bitmap picture = Picture(chart))
				{
					// Neither the empty nor the error size may appear when real data is given.
					Assert.NotEqual(new Size(300, 100), picture.Size);
					Assert.NotEqual(new Size(800, 50), picture.Size);
				}
		}

		[Fact]
		public void ChartsMadeWithTheirDataDrawAsTheControlDoes()
		{
			WebChart bars = Bars("a", 1), lines = Grouped(ImgClass.Curve, new[] { "x", "y" });
			// Each drawer is built straight from the chart's data, and its stream is compared by
			// size with RenderWebImage.
			var made = new[] { (bars, new WebImgPillar(bars.ImageData).GetStream(bars)), (lines, new WebImgCurve(lines.ImageDataGroup).GetStream(lines)) };
			foreach (var (chart, stream) in made)
				using (Bitmap picture = new Bitmap(new MemoryStream(stream.ToArray())), rendered = Picture(chart))
					Assert.Equal(rendered.Size, picture.Size);
		}

		static void AssertEachGivesAPngOf(Size size, params WebChart[] charts)
		{
			foreach (WebChart chart in charts)
				using (Bitmap picture = Picture(chart))
				{
					Assert.Equal(size, picture.Size);
					// RawFormat confirms the fallback pictures still honour IFormat.
					Assert.Equal(ImageFormat.Png, picture.RawFormat);
				}
		}

		[Fact]
		public void NoDataGivesTheEmptyPictureInTheChosenFormat()
		{
			// Zero values count as no data, just like an unset data table.
			AssertEachGivesAPngOf(new Size(300, 100),
				new WebChart { IClass = ImgClass.Pillar, IFormat = ImgFormat.Png },
				new WebChart { IClass = ImgClass.Curve, IFormat = ImgFormat.Png },
				Bars("a", 0),
				Pie("a", 0, "b", 0));
		}

		[Fact]
		public void RefusedDataGivesTheErrorPictureInTheChosenFormat()
		{
			// The pie refuses any negative value, even a fraction. Null group names and an
			// undefined ImgClass value are refused too.
			AssertEachGivesAPngOf(new Size(800, 50),
				Pie("a", 3, "b", -1),
				Pie("a", 3, "b", -0.4),
				Grouped(ImgClass.Pillar, null),
				new WebChart { IClass = (ImgClass)7, IFormat = ImgFormat.Png });
		}

		[Fact]
		public void EachFormatGivesBytesOfThatFormat()
		{
			// Leading bytes of each format's standard file signature, written as BitConverter hex
			// text.
			var magic = new[] { (ImgFormat.Bmp, "42-4D"), (ImgFormat.Gif, "47-49-46"), (ImgFormat.Jpeg, "FF-D8-FF"), (ImgFormat.Png, "89-50-4E-47") };
			foreach (var (format, start) in magic)
			{
				WebChart chart = Pie("a", 1, "b", 3);
				chart.IFormat = format;
				// BitConverter.ToString gives uppercase hex pairs joined by hyphens, so a prefix
				// match checks the signature.
				Assert.StartsWith(start, System.BitConverter.ToString(chart.RenderWebImage().ToArray()));
			}
		}
	}
}
