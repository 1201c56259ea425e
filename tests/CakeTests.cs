/*
 * Checks pie geometry from WebImgCake: whole-degree angles that meet without gaps, and colours set
 * on the chart reaching the drawer unchanged.
 */
using System.Drawing;
using BrasaRio.WebControl.Class;
using BrasaRio.WebControl.Data;
using Xunit;
using static BrasaRio.WebControl.Tests.Charts;

namespace BrasaRio.WebControl.Tests
{
	public class CakeTests
	{
		[Fact]
		public void FractionalValuesGiveSweepsThatMeetTheNextStart()
		{
			var pie = (DoImgCake)new WebImgCake().GetImgParameter(Pie("a", 1.6, "b", 2.4));
			// 1.6 of a total of 4 is 0.4 of 360, a sweep of 144. So b starts at 144 and takes the
			// remaining 216.
			Assert.Equal(new[] { 0, 144 }, pie.StartAngle);
			Assert.Equal(new[] { 144, 216 }, pie.SweepAngle);
		}

		[Fact]
		public void GetColorGivesColoursThatAPieUses()
		{
			Color[] colours = WebChart.GetColor(3);
			Assert.Equal(3, colours.Length);
			WebChart chart = Pie("a", 1, "b", 2, "c", 3);
			chart.ColorGroup = colours;
			// The drawer's ColorGroup equals the array set on the chart.
			Assert.Equal(colours, ((DoImgCake)new WebImgCake().GetImgParameter(chart)).ColorGroup);
		}
	}
}
