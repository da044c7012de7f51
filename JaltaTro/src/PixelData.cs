namespace JaltaTro
{
    /// <summary>
    /// A very simple structure to decouple MacroText and something like PNGReader/PNGWriter etc.
    /// 
    /// This little struct contains three bytes to store the color data for each pixel
    /// </summary>
    public struct PixelData
    {
        /// <summary>
        /// Fields are declared blue, green, red, while the constructor takes red, green, blue. With
        /// the default sequential layout the bytes sit in B, G, R order.
        /// </summary>
        public byte blue;
        public byte green;
        public byte red;

        public PixelData(byte r, byte g, byte b)
        {
            this.red = r;
            this.green = g;
            this.blue = b;
        }
    }
}
