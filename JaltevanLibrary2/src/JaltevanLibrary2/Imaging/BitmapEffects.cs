/*
 * Builds new 32-bit ARGB bitmaps from existing ones by reading and writing pixels directly in
 * locked bitmap memory, leaving the inputs unchanged. Each method locks its sources and a fresh
 * output of the same size, walks each row from right to left, then unlocks everything and returns
 * the output. ApplyMask takes colour from one image and alpha from another; the other two paint
 * one colour with scaled source alpha.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace JaltevanLibrary2.Imaging
{
	public static class BitmapEffects
	{
		public unsafe static Bitmap ApplyMask(Bitmap input, Bitmap mask)
		{
			Bitmap output = new Bitmap(input.Width, input.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Rectangle r = new Rectangle(0, 0, input.Width, input.Height);
			// The mask is locked with the input's rectangle, so it must be at least as large as
			// the input.
			System.Drawing.Imaging.BitmapData masko = mask.LockBits(r, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			System.Drawing.Imaging.BitmapData maski = input.LockBits(r, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			System.Drawing.Imaging.BitmapData output1 = output.LockBits(r, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			for (int y = 0; y < input.Height; y++)
			{
				// Stride is bytes per row, so the offset is added to a byte pointer before casting
				// to uint*, making each element one pixel.
				uint* maskrow = (uint*)((byte*)masko.Scan0 + y * masko.Stride);
				uint* inrow = (uint*)((byte*)maski.Scan0 + y * maski.Stride);
				uint* outrow = (uint*)((byte*)output1.Scan0 + y * output1.Stride);
				int x = input.Width;

				while (--x >= 0)
				{
					// Each pixel reads as 0xAARRGGBB, so this keeps the input's RGB and replaces
					// its alpha byte with the mask's.
					outrow[x] = (inrow[x] & 0x00FFFFFF) | (maskrow[x] & 0xFF000000);
				}
			}
			mask.UnlockBits(masko);
			input.UnlockBits(maski);
			output.UnlockBits(output1);

			return output;
		}

		public unsafe static Bitmap AlphaizeBitmap(Bitmap input, Color color)
		{
			// Shifting the unsigned value right by 24 leaves the blend alpha in the range 0–255.
			uint alpha = (uint)color.ToArgb() >> 24; //get blend color alpha
			uint tRGB = (uint)color.ToArgb() & 0x00FFFFFF; //get rid of color alpha
			Bitmap output = new Bitmap(input.Width, input.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Rectangle r = new Rectangle(0, 0, input.Width, input.Height);
			System.Drawing.Imaging.BitmapData input1 = input.LockBits(r, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			System.Drawing.Imaging.BitmapData output1 = output.LockBits(r, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			for (int y = 0; y < input.Height; y++)
			{
				uint* inrow = (uint*)((byte*)input1.Scan0 + y * input1.Stride);
				uint* outrow = (uint*)((byte*)output1.Scan0 + y * output1.Stride);
				int x = input.Width;
	
				while (--x >= 0)
				{
					// Divides by 256 rather than 255, so source alpha 255 with blend alpha 128
					// gives (255*128)>>8 = 127, and 255 with 255 gives 254.
					uint oAlpha = ((inrow[x] >> 24) * alpha) >> 8;
					outrow[x] = (oAlpha << 24) | tRGB;
				}
			}
			input.UnlockBits(input1);
			output.UnlockBits(output1);

			return output;
		}

		/// <summary>
		/// Same as AlphaizeBitmap, but the alpha scale comes from the parameter; keep it within
		/// 0–255 so oAlpha fits the top byte.
		/// </summary>
		public unsafe static Bitmap FlattenBitmap(this Bitmap input, Color color, uint alpha = 255)
		{
			uint tRGB = (uint)color.ToArgb() & 0x00FFFFFF; //get rid of color alpha
			Bitmap output = new Bitmap(input.Width, input.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Rectangle r = new Rectangle(0, 0, input.Width, input.Height);
			System.Drawing.Imaging.BitmapData input1 = input.LockBits(r, System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			System.Drawing.Imaging.BitmapData output1 = output.LockBits(r, System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			for (int y = 0; y < input.Height; y++)
			{
				uint* inrow = (uint*)((byte*)input1.Scan0 + y * input1.Stride);
				uint* outrow = (uint*)((byte*)output1.Scan0 + y * output1.Stride);
				int x = input.Width;

				while (--x >= 0)
				{
					uint oAlpha = ((inrow[x] >> 24) * alpha) >> 8;
					outrow[x] = (oAlpha << 24) | tRGB;
				}
			}
			input.UnlockBits(input1);
			output.UnlockBits(output1);

			return output;
		}
	}
}
