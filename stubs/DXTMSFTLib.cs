// Stand-in for the DXTMSFTLib wipe transform (a COM library that does not exist here): computes the
// wiped picture itself, pixel by pixel.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DXTMSFTLib
{
	public enum DXWIPEDIRECTION
	{
		DXWD_HORIZONTAL,
		DXWD_VERTICAL
	}

	public interface DXTWipe
	{
		float GradientSize { get; set; }
		DXWIPEDIRECTION WipeStyle { get; set; }
		Bitmap Execute(Bitmap first, Bitmap second, double progress);
	}

	public class DXTWipeClass : DXTWipe
	{
		public float GradientSize { get; set; }
		public DXWIPEDIRECTION WipeStyle { get; set; }

		/// <summary>
		/// Progress 0 shows the first picture, 1 the second, which comes in from the left edge
		/// (horizontal) or the top (vertical) behind a soft edge GradientSize of the width (height) wide.
		/// </summary>
		public Bitmap Execute(Bitmap first, Bitmap second, double progress)
		{
			int width = first.Width, height = first.Height;
			int[] a = Pixels(first), b = Pixels(second), result = new int[a.Length];
			bool vertical = WipeStyle == DXWIPEDIRECTION.DXWD_VERTICAL;
			double edge = progress * (1 + GradientSize);
			for (int i = 0; i < result.Length; i++)
			{
				double u = vertical ? (i / width + 0.5) / height : (i % width + 0.5) / width;
				double k = Math.Max(0.0, Math.Min(1.0, (edge - u) / GradientSize));
				for (int shift = 0; shift < 32; shift += 8)
				{
					result[i] |= (int) (((a[i] >> shift) & 255) * (1 - k) + ((b[i] >> shift) & 255) * k + 0.5) << shift;
				}
			}
			Bitmap output = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			BitmapData data = output.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(result, 0, data.Scan0, result.Length);
			output.UnlockBits(data);
			return output;
		}

		private static int[] Pixels(Bitmap image)
		{
			BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			int[] pixels = new int[image.Width * image.Height];
			Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
			image.UnlockBits(data);
			return pixels;
		}
	}
}
