/*
 * Builders shared by the tests. They make WebChart instances of each chart kind from flat key and
 * value argument lists, and decode a rendered chart back into a Bitmap.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using BrasaRio.WebControl.Class;

namespace BrasaRio.WebControl.Tests
{
	static class Charts
	{
		public static NoSortHashtable Table(params object[] pairs)
		{
			var table = new NoSortHashtable();
			// Arguments alternate key, value, and an odd count throws IndexOutOfRangeException on
			// pairs[i + 1].
			for (int i = 0; i < pairs.Length; i += 2)
				table.Add(pairs[i], pairs[i + 1]);
			return table;
		}

		public static WebChart Pie(params object[] pairs) =>
			new WebChart { IClass = ImgClass.Cake, IFormat = ImgFormat.Png, ImageData = Table(pairs) };

		public static WebChart Bars(params object[] pairs) =>
			new WebChart { IClass = ImgClass.Pillar, IFormat = ImgFormat.Png, ImageData = Table(pairs) };

		public static WebChart Grouped(ImgClass type, string[] names) => new WebChart
		{
			IClass = type, IFormat = ImgFormat.Png, Dstyle = DisplayStyle.Many, GroupName = names,
			ImageDataGroup = new ArrayList { Table("a", 3, "b", -2), Table("a", 5, "b", 4) },
		};

		public static Bitmap Picture(WebChart chart) => new Bitmap(new MemoryStream(chart.RenderWebImage().ToArray()));
	}
}
