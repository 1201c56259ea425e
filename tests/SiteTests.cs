/*
 * Hosts the example site in its own ASP.NET application domain and drives real requests through
 * it. CapturingRequest collects the body and content type that the runtime sends back. The test
 * fetches the page, pulls the image addresses from its HTML, and fetches each address through
 * WebChartStream. It then checks that a second fetch of a served id no longer yields an image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace BrasaRio.WebControl.Tests
{
	// Runs inside the ASP.NET application domain of the copied example site.
	public class SiteHost : MarshalByRefObject
	{
		/// <summary>
		/// ProcessRequest may finish asynchronously, so the call waits up to 60 seconds for
		/// EndOfRequest before reading the captured data.
		/// </summary>
		public byte[] Get(string page, string query, out string contentType)
		{
			var request = new CapturingRequest(page, query);
			HttpRuntime.ProcessRequest(request);
			request.Done.WaitOne(TimeSpan.FromSeconds(60));
			contentType = request.ContentType;
			return request.Body.ToArray();
		}
	}

	class CapturingRequest : SimpleWorkerRequest
	{
		public readonly MemoryStream Body = new MemoryStream();
		public readonly ManualResetEvent Done = new ManualResetEvent(false);
		public string ContentType = "";

		/// <summary>
		/// TextWriter.Null discards the default output, and the overrides below capture what the
		/// test needs.
		/// </summary>
		public CapturingRequest(string page, string query) : base(page, query, TextWriter.Null) { }

		public override void SendKnownResponseHeader(int index, string value)
		{
			// HeaderContentType is the runtime's index for the known Content-Type header.
			if (index == HeaderContentType) ContentType = value;
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase)) ContentType = value;
		}

		/// <summary>
		/// Body chunks are appended in the order the runtime sends them.
		/// </summary>
		public override void SendResponseFromMemory(byte[] data, int length) => Body.Write(data, 0, length);

		public override void EndOfRequest() => Done.Set();
	}

	public class SiteTests
	{
		[Fact]
		public void ExampleSiteServesEachChartOnceThroughWebChartStream()
		{
			string site = Path.Combine(Path.GetTempPath(), "webchart-site-" + Guid.NewGuid());
			Directory.CreateDirectory(Path.Combine(site, "bin"));
			// The example folder is found four levels above the test output directory.
			string example = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../example");
			foreach (string name in new[] { "web.config", "Default.aspx" })
				File.Copy(Path.Combine(example, name), Path.Combine(site, name));
			// Both assemblies go into bin so the hosted domain can load WebChart and create
			// SiteHost.
			foreach (Type type in new[] { typeof(WebChart), typeof(SiteHost) })
				File.Copy(type.Assembly.Location, Path.Combine(site, "bin", Path.GetFileName(type.Assembly.Location)));

			var host = (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", site);
			string html = Encoding.UTF8.GetString(host.Get("Default.aspx", "", out _));
			// Captures the handler file name, which is digits before .aspx, and the id, made of
			// hex digits and hyphens.
			MatchCollection images = Regex.Matches(html, "<img src='(webchart_image_processor\\d+\\.aspx)\\?id=([0-9a-f-]+)'");
			// The copied Default.aspx is expected to emit four chart images.
			Assert.Equal(4, images.Count);
			foreach (Match image in images)
			{
				byte[] bytes = host.Get(image.Groups[1].Value, "id=" + image.Groups[2].Value, out string type);
				Assert.Equal("image/png", type);
				using (var picture = Image.FromStream(new MemoryStream(bytes)))
				{
					Assert.Equal(ImageFormat.Png, picture.RawFormat);
					// Being larger than 300×100 shows a real chart was drawn rather than the empty
					// picture.
					Assert.True(picture.Width * picture.Height > 300 * 100);
				}
			}
			// The entry is removed once served, so the same id is no longer known.
			host.Get(images[0].Groups[1].Value, "id=" + images[0].Groups[2].Value, out string again);
			// The repeat request falls through to normal processing, so no image type comes back.
			Assert.DoesNotContain("image/", again);
		}
	}
}
