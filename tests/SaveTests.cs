/*
 * Checks that AutoCreate governs writing the rendered image to SavePath/SaveFile.
 */
using System;
using System.IO;
using Xunit;
using static BrasaRio.WebControl.Tests.Charts;

namespace BrasaRio.WebControl.Tests
{
	public class SaveTests
	{
		[Fact]
		public void AutoCreateSavesTheReturnedImageAndOnlyWhenOn()
		{
			string folder = Path.Combine(Path.GetTempPath(), "webchart-save-" + Guid.NewGuid());
			Directory.CreateDirectory(folder);
			WebChart chart = Pie("a", 1, "b", 3);
			chart.SavePath = folder;
			chart.SaveFile = "pie.png";
			chart.RenderWebImage();
			// AutoCreate is left off here, so rendering writes nothing.
			Assert.False(File.Exists(Path.Combine(folder, "pie.png")));

			chart.AutoCreate = true;
			byte[] image = chart.RenderWebImage().ToArray();
			// The saved file matches the returned stream byte for byte.
			Assert.Equal(image, File.ReadAllBytes(Path.Combine(folder, "pie.png")));
			Directory.Delete(folder, true);
		}
	}
}
