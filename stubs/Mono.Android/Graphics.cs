// Stand-in for Android.Graphics of Mono.Android: bitmaps that keep their size, and a canvas that draws nothing.
using System;
using Android.Content.Res;

namespace Android.Graphics
{
	public struct Color
	{
		public Color(int r, int g, int b, int a = 255) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }
		public byte R, G, B, A;
		public static Color Black { get { return new Color(0, 0, 0); } }
		public static Color White { get { return new Color(255, 255, 255); } }
		public static Color Transparent { get { return new Color(0, 0, 0, 0); } }
		public static Color Yellow { get { return new Color(255, 255, 0); } }
		public static Color Lime { get { return new Color(0, 255, 0); } }
		public static Color Cyan { get { return new Color(0, 255, 255); } }
		public static Color Fuchsia { get { return new Color(255, 0, 255); } }
		public static Color Red { get { return new Color(255, 0, 0); } }
		public static Color Gray { get { return new Color(128, 128, 128); } }
		public static Color Maroon { get { return new Color(128, 0, 0); } }
		public static Color DarkGoldenrod { get { return new Color(184, 134, 11); } }
		public static Color DarkGreen { get { return new Color(0, 100, 0); } }
		public static Color DarkSlateGray { get { return new Color(47, 79, 79); } }
		public static Color DarkCyan { get { return new Color(0, 139, 139); } }
		public static Color DarkViolet { get { return new Color(148, 0, 211); } }
		public static Color DarkRed { get { return new Color(139, 0, 0); } }
	}

	[Flags]
	public enum PaintFlags { AntiAlias = 1 }

	public class Rect : Java.Lang.Object
	{
		public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
		public int Left, Top, Right, Bottom;
	}

	public class Paint : Java.Lang.Object
	{
		/// <summary>
		/// The flags are ignored, where Android's Paint turns them on.
		/// </summary>
		public Paint(PaintFlags flags) { }
		public Color Color { get; set; }
		public float TextSize { get; set; }
		public Align TextAlign { get; set; }
		public void SetStyle(Style style) { }

		public sealed class Style { public static readonly Style Fill = new Style(); }
		public sealed class Align { public static readonly Align Left = new Align(), Right = new Align(); }
	}

	public class Bitmap : Java.Lang.Object
	{
		public int Width { get; private set; }
		public int Height { get; private set; }

		public sealed class Config { public static readonly Config Argb8888 = new Config(); }

		public static Bitmap CreateBitmap(int width, int height, Config config) { return new Bitmap { Width = width, Height = height }; }
		public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) { return new Bitmap { Width = dstWidth, Height = dstHeight }; }
	}

	public static class BitmapFactory
	{
		/// <summary>Reads a PNG's size; anything that is not a PNG image gives null.</summary>
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
		{
			// Only the PNG header's width and height are read; Android also decodes JPEG, GIF,
			// WebP and other formats that give null here, and keeps the pixels.
			byte[] sig = { 137, 80, 78, 71, 13, 10, 26, 10 };
			if (data == null || length < 24) return null;
			for (int i = 0; i < 8; i++) if (data[offset + i] != sig[i]) return null;
			Func<int, int> be = p => (data[offset + p] << 24) | (data[offset + p + 1] << 16) | (data[offset + p + 2] << 8) | data[offset + p + 3];
			return Bitmap.CreateBitmap(be(16), be(20), Bitmap.Config.Argb8888);
		}

		public static Bitmap DecodeResource(Resources res, int id)
		{
			// A missing or non-PNG drawable throws NotFoundException, while Android's
			// DecodeResource catches the failure and returns null.
			using (var s = AppResources.Open("drawable/" + AppResources.Drawable(id) + ".png"))
			{
				var b = new byte[s.Length];
				s.Read(b, 0, b.Length);
				return DecodeByteArray(b, 0, b.Length);
			}
		}
	}

	public class Canvas : Java.Lang.Object
	{
		public Canvas(Bitmap bitmap) { }
		public void DrawPaint(Paint paint) { }
		public void DrawText(string text, float x, float y, Paint paint) { }
		public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object { }

	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color) { }
	}
}
