/*
 * Runs the sample form end to end. The constructor writes one solid-colour picture per name into a
 * fresh temp folder, sends image downloads there and shows the form. Each test presses buttons by
 * their text and reads the viewer's Image behaviour at chosen times t, so most checks do not
 * depend on the real clock; only the last test also draws the viewer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxDirectAnimation;
using DirectAnimation;
using Xunit;

namespace DASample.Tests
{
	/// <summary>
	/// The jobs of shared/JOBS.md, through the form as Main builds it, on pictures of one colour each.
	/// </summary>
	public class DASampleFormTests : IDisposable
	{
		/// <summary>
		/// A name's position in this array sets its red shade through Colour, so each picture has
		/// its own colour.
		/// </summary>
		private static readonly string[] Pictures = { "dasample.ready", "dasample.fire", "1", "2", "3", "4", "5", "6" };
		private readonly DASampleForm form = new DASampleForm();
		private readonly AxDAViewerControlWindowed viewer;

		public DASampleFormTests()
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(Path.Combine(folder, "graphics"));
			foreach (string picture in Pictures)
			{
				using (Bitmap image = new Bitmap(20, 10))
				{
					using (Graphics graphics = Graphics.FromImage(image))
					{
						graphics.Clear(Colour(picture));
					}
					// The data is PNG under a .jpg name; the Bitmap that ImportImage builds reads
					// it by its content.
					image.Save(Path.Combine(folder, "graphics", picture + ".jpg"), ImageFormat.Png);
				}
			}
			Environment.SetEnvironmentVariable("IMAGES_EXAMPLE_URL", new Uri(folder + "/").AbsoluteUri);
			form.Show();
			viewer = form.Controls.OfType<AxDAViewerControlWindowed>().Single();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private static Color Colour(string picture)
		{
			// Red runs from 20 for dasample.ready and 45 for dasample.fire, up to 195 for "6".
			return Color.FromArgb(20 + 25 * Array.IndexOf(Pictures, picture), 0, 0);
		}

		private void Click(string button)
		{
			form.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
		}

		/// <summary>
		/// Evaluates the behaviour at t itself, not at the viewer's running clock.
		/// </summary>
		private Color Pixel(double t, int x, int y)
		{
			return ((Bitmap) ((DABehaviorClass) viewer.Image).At(t)).GetPixel(x, y);
		}

		private void AssertShows(string picture, double t)
		{
			Assert.Equal(Colour(picture).ToArgb(), Pixel(t, 0, 0).ToArgb());
			Assert.Equal(Colour(picture).ToArgb(), Pixel(t, 19, 9).ToArgb());
		}

		[Fact]
		public void StartOpensTheWindowWithViewerAndButtons()
		{
			Assert.Equal("DirectAnimation Sample", form.Text);
			Assert.Equal(new Size(673, 403), form.ClientSize);
			Assert.Equal(new Rectangle(7, 10, 660, 334), viewer.Bounds);
			Assert.Equal(new[] { "Show Slideshow", "Show Wipe" }, form.Controls.OfType<Button>().Select(b => b.Text).OrderBy(s => s));
		}

		[Fact]
		public void ShowWipeTurnsReadyIntoFireAndBackOnce()
		{
			Click("Show Wipe");
			AssertShows("dasample.ready", 0);
			Assert.Equal(Colour("dasample.fire").ToArgb(), Pixel(1.25, 0, 0).ToArgb());
			// At t 1.25 the wipe's edge is halfway down: the top row is already fire, the bottom
			// still ready, and the middle row a strict blend.
			Assert.InRange(Pixel(1.25, 0, 5).R, Colour("dasample.ready").R + 1, Colour("dasample.fire").R - 1);
			Assert.Equal(Colour("dasample.ready").ToArgb(), Pixel(1.25, 0, 9).ToArgb());
			AssertShows("dasample.fire", 2.5);
			AssertShows("dasample.ready", 5);
			AssertShows("dasample.ready", 60);
		}

		[Fact]
		public void ShowSlideshowBringsTheNextPictureEveryTwoSecondsForever()
		{
			Click("Show Slideshow");
			for (int n = 0; n < 7; n++)
			{
				// Time 2n shows picture n % 6 + 1, so t 12 wraps back to "1".
				AssertShows((n % 6 + 1).ToString(), 2 * n);
			}
			// t 30 is slide 15, and 15 % 6 = 3 gives "4".
			AssertShows("4", 30);
			// During the change the next picture comes in from the left edge.
			Assert.Equal(Colour("2").ToArgb(), Pixel(1, 0, 0).ToArgb());
			Assert.Equal(Colour("1").ToArgb(), Pixel(1, 19, 0).ToArgb());
		}

		[Fact]
		public void SwitchingStartsTheOtherAnimationFromTheStart()
		{
			Click("Show Wipe");
			Thread.Sleep(1000);
			Click("Show Slideshow");
			AssertShows("2", 2);
			// Drawn straight after the click, the centre still shows "1" only if the slideshow's
			// time began again at the click.
			using (Bitmap shown = new Bitmap(viewer.Width, viewer.Height))
			{
				viewer.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
				Assert.Equal(Colour("1").ToArgb(), shown.GetPixel(viewer.Width / 2, viewer.Height / 2).ToArgb());
			}
		}
	}
}
