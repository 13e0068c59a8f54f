/*
 * Holds the size, adjustment settings, pixel buffers and bitmaps for one image, and derives a
 * displayable image, a size caption and drawing pens from them.
 */
using System.Collections.Generic;
using System.Drawing;

internal sealed class ImageState
{
	public int Width;

	public int Height;

	public int Depth;

	public int MinX;

	public int MinY;

	public int MaxX;

	public int MaxY;

	public int Threshold;

	public int Brightness;

	public int Contrast;

	public int Gamma;

	public int Tolerance;

	public List<Color> Colors;

	public byte[] PixelData;

	public int Rows;

	public int Columns;

	public byte[] MaskData;

	public Bitmap SourceImage;

	public Bitmap ResultImage;

	public Bitmap PreviewImage;

	public ImageState(int width, int height, int depth)
	{
		this.Width = width;
		this.Height = height;
		this.Depth = depth;
		this.Colors = new List<Color>();
	}

	public Image GetImage()
	{
		// Picks the most processed image that is set: preview, else result, else source, and null
		// when none is set.
		return this.PreviewImage ?? this.ResultImage ?? this.SourceImage;
	}

	public string GetSizeText()
	{
		// For example, Width 640 and Height 480 give "640 x 480".
		return this.Width + " x " + this.Height;
	}

	/// <summary>
	/// Builds one pen per color with Depth as its width. When Colors is empty it returns a single
	/// black pen, so callers always get at least one. The caller must dispose the pens.
	/// </summary>
	public List<Pen> GetPens()
	{
		List<Pen> pens = new List<Pen>();
		foreach (Color color in this.Colors)
		{
			pens.Add(new Pen(color, this.Depth));
		}
		if (pens.Count == 0)
		{
			pens.Add(new Pen(Color.Black, this.Depth));
		}
		return pens;
	}
}
