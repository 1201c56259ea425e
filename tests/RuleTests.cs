/*
 * Checks rules kept by WebChart and its helpers: setter range limits, insertion order in
 * NoSortHashtable, evenly spaced axis labels, and a placeholder when rendering in design mode.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Web.UI;
using BrasaRio.WebControl.Class;
using Xunit;

namespace BrasaRio.WebControl.Tests
{
	public class RuleTests
	{
		[Fact]
		public void SettersRefuseValuesOutOfRange()
		{
			var chart = new WebChart();
			// Assert.Throws needs the exact type, so setters throw plain Exception and not a
			// subclass.
			Assert.Throws<Exception>(() => chart.IWidth = -1);
			Assert.Throws<Exception>(() => chart.IHeight = 1000001);
			Assert.Throws<Exception>(() => chart.BorderRow = -1);
			Assert.Throws<Exception>(() => chart.PillWidth = 10000001);
			Assert.Throws<Exception>(() => chart.PieWidth = -1);
			Assert.Throws<Exception>(() => chart.CakePly = -1);
			Assert.Throws<Exception>(() => chart.CurveWidth = 10001);
			Assert.Throws<Exception>(() => chart.ExactitudeBit = 11);
			// 10 is accepted, so the ExactitudeBit limit is inclusive.
			chart.ExactitudeBit = 10;
			Assert.Equal(10, chart.ExactitudeBit);
		}

		[Fact]
		public void NoSortHashtableKeepsInsertionOrder()
		{
			var table = new NoSortHashtable { { "c", 1 }, { "a", 2 }, { "b", 3 } };
			table.Remove("a");
			// A duplicate key throws ArgumentException even after other keys were removed.
			Assert.Throws<ArgumentException>(() => table.Add("c", 9));
			// The re-added "a" goes to the end, not back to its old first slot.
			table.Add("a", 4);
			Assert.Equal(new object[] { "c", "b", "a" }, new[] { table.GetKey(0), table.GetKey(1), table.GetKey(2) });
			Assert.Equal(new object[] { 1, 3, 4 }, new[] { table.GetValue(0), table.GetValue(1), table.GetValue(2) });
		}

		[Fact]
		public void LeftLabeDataStepsEvenlyUpToTheMaximum()
		{
			// 100 split into 4 steps gives 25 each, ending exactly at the maximum.
			Assert.Equal(new[] { 25f, 50f, 75f, 100f }, WebChart.LeftLabeData(100, 4));
		}

		/// <summary>
		/// Minimal site whose only purpose is to report DesignMode as true.
		/// </summary>
		class DesignSite : ISite
		{
			public IComponent Component => null;
			public IContainer Container => null;
			public bool DesignMode => true;
			public string Name { get; set; }
			public object GetService(Type serviceType) => null;
		}

		[Fact]
		public void DesignerGetsAPlaceholderAndNoImageAddress()
		{
			// Giving the control this site makes it render its designer output.
			var chart = new WebChart { ID = "Sales", Site = new DesignSite() };
			var text = new StringWriter();
			chart.RenderControl(new HtmlTextWriter(text));
			Assert.Contains("当前默认ID:'Sales'", text.ToString());
			// No handler address is emitted at design time.
			Assert.DoesNotContain("webchart_image_processor", text.ToString());
		}
	}
}
