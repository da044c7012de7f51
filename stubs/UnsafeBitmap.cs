// Stand-in for the fast bitmap helper that GAPIwrap draws its frame into, which is not available here.
// Only the members that GAPIwrap calls: a 24-bit bitmap whose pixels are written through a locked buffer.
using System.Drawing;
using System.Drawing.Imaging;

namespace JaltaTro
{
	public unsafe class UnsafeBitmap
	{
		private Bitmap bitmap;
		private BitmapData bitmapData;
		private byte* pBase;

		public UnsafeBitmap(int width, int height)
		{
			this.bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
		}

		public Bitmap Bitmap
		{
			get { return this.bitmap; }
		}

		public void LockBitmap()
		{
			Rectangle bounds = new Rectangle(0, 0, this.bitmap.Width, this.bitmap.Height);
			this.bitmapData = this.bitmap.LockBits(bounds, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			this.pBase = (byte*)this.bitmapData.Scan0.ToPointer();
		}

		public void SetPixel(int x, int y, PixelData colour)
		{
			*(PixelData*)(this.pBase + y * this.bitmapData.Stride + x * sizeof(PixelData)) = colour;
		}

		public void UnlockBitmap()
		{
			this.bitmap.UnlockBits(this.bitmapData);
			this.bitmapData = null;
			this.pBase = null;
		}
	}
}
