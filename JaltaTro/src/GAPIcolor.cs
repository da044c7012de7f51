/*
 * Wraps one or more 16-bit packed colors whose bit layout is either 5-5-5 or the project's 5-6-5
 * variant, chosen by Constants.LOCAL_CODING_IS_555, and hands out one of them per draw through
 * Color. When animated, the entry is picked from Animator.getTix(delay) modulo the count;
 * otherwise callers step a private index with update. Colors come in as raw values,
 * System.Drawing.Color values, one RGB triple or a stream, and stored values are converted when
 * the saved layout differs from the local one. Static helpers convert between the layouts and to
 * Color, PixelData or a 32-bit ARGB value, and the static constructor fills a named palette for
 * the active layout.
 */
using System.Drawing;
using System.IO;

namespace JaltaTro
{
    public class GAPIcolor : IAnimatable
    {
        //fields
        #region fields

        protected ushort[] colors;
        /// <summary>
        /// Position read only when animated is false; update advances it and wraps it to 0 at
        /// colors.Length, and every constructor starts it at 0.
        /// </summary>
        protected byte currentIndex;
        /// <summary>
        /// Tick divisor handed to Animator.getTix in animated mode; only the Delay property sets
        /// it, so every new instance starts with 0.
        /// </summary>
        protected ushort delay;
        /// <summary>
        /// Defaults to true, so a new instance follows the animator until Animated is set to false.
        /// </summary>
        protected bool animated = true;

        #endregion
        //fields

        //properties
        #region properties

        public ushort Color
        {
            // With a single entry both paths return that entry whatever the tick or index; with
            // three colors and a tick of 7 the animated path returns colors[1]. The non-animated
            // path throws IndexOutOfRangeException when the array is empty.
            get
            {
                if (animated)
                    return colors[Animator.getTix(this.delay) % colors.Length];
                else
                    return colors[currentIndex];
            }
        }

        public ushort FirstColor
        {
            get
            {
                // Ignores both animation and currentIndex; throws IndexOutOfRangeException when
                // the instance holds no colors.
                return colors[0];
            }
        }

        public bool Animated
        {
            get { return animated; }
            set { animated = value; }
        }

        public ushort Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        #endregion
        //properties

        //methods
        #region methods

        //constructor:
        public GAPIcolor(params ushort[] colors)
        {
            // Keeps the caller's array itself, so later changes to that array show up in this
            // color; values must already be in the local layout, as the static constructor's are.
            this.colors = colors;
            currentIndex = 0;
        }

        //constructor:
        public GAPIcolor(params System.Drawing.Color[] colors)
        {
            // Each Color is packed by colorToRaw, so the stored values follow whichever layout is
            // active when this constructor runs.
            this.colors = new ushort[colors.Length];
            for (int ctr = 0; ctr < colors.Length; ctr++)
                this.colors[ctr] = colorToRaw(colors[ctr]);
            currentIndex = 0;
        }

        //constructor:
        public GAPIcolor(int r, int g, int b) //0-255 each
        {
            colors = new ushort[1];
            // Color.FromArgb throws ArgumentException for any component outside 0-255; packing
            // then drops the low three bits of each component.
            colors[0] = colorToRaw(System.Drawing.Color.FromArgb(r, g, b));
            currentIndex = 0;
        }

        //constructor:
        public GAPIcolor(System.IO.BinaryReader r)
        {
            // Stream format is a UInt16 count followed by that many UInt16 colors; a count of 0
            // yields an empty array.
            colors = new ushort[r.ReadUInt16()];
            // Values are copied unchanged only when the layout recorded for loaded data matches
            // the local one; otherwise each passes through the matching converter, which drops or
            // zeroes the lowest green bit.
            if (Constants.LOCAL_CODING_IS_555 == Constants.LOADED_CODING_IS_555)
            {
                for (int ctr = 0; ctr < colors.Length; ctr++)
                    colors[ctr] = r.ReadUInt16();
            }
            else
            {
                if (Constants.LOCAL_CODING_IS_555)
                {//loaded: 565 -> convert to 555
                    for (int ctr = 0; ctr < colors.Length; ctr++)
                        colors[ctr] = conv565to555(r.ReadUInt16());
                }
                else
                {//loaded: 555 -> convert to 565
                    for (int ctr = 0; ctr < colors.Length; ctr++)
                        colors[ctr] = conv555to565(r.ReadUInt16());
                }
            }
            currentIndex = 0;
        }


        /// <summary>
        /// Call this each time AFTER you've read the color - WITHOUT Animator.getTix(...)
        /// </summary>
        public void update()
        {
            // Only matters while animated is false, because the animated path of Color never reads
            // currentIndex.
            currentIndex++;
            if (currentIndex >= colors.Length)
                currentIndex = 0;
        }

        /// <summary>
        /// Get inverted copy of a color - not garanteed no to have same colors if not having at least two
        /// options to draw from
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static GAPIcolor getInverse(GAPIcolor source)
        {
            // Flips all 16 bits of every entry, so 0x0000 becomes 0xFFFF and 0xF800 becomes
            // 0x07FF. The new instance gets Delay 0 and Animated true instead of the source's
            // settings.
            ushort[] inverse = new ushort[source.colors.Length];
            for (int ctr = 0; ctr < source.colors.Length; ctr++)
                inverse[ctr] = (ushort)(source.colors[ctr] ^ 0xffff);
            return new GAPIcolor(inverse);
        }

        public static PixelData getPixelData(ushort source)
        {
            // Reads the 5-bit fields at bits 11-15, 6-10 and 0-4 and moves each into the top five
            // bits of a byte, regardless of LOCAL_CODING_IS_555; bit 5 is ignored. Example: 0xFC08
            // gives 248, 128 and 64.
            return new PixelData((byte)((source >> 8) & 0xF8),
                                 (byte)((source >> 3) & 0xF8),
                                 (byte)((source << 3) & 0xF8));
        }

        /// <summary>
        /// Color coding converter, not needed on WM
        /// </summary>
        public static ushort conv555to565(ushort so)
        {
            ushort target = 0;
            // Shifts red and green (bits 5-14) up one place, so green lands in bits 6-10 and bit 5
            // stays 0, matching how colorToRaw packs 565. Example: 0x7E08 becomes 0xFC00, then
            // blue 0x08 is added back for 0xFC08.
            target = (ushort)(((so & 0x7FE0) << 1));
            //last 5 bits stay
            target = (ushort)(target | (so & 0x001F));
            return target;
        }

        //Color coding converter, necessary on PC only
        public static ushort conv565to555(ushort so)
        {
            ushort target = 0;
            // Moves bits 6-15 down one place and drops bit 5, so 0xFC08 turns back into 0x7E08.
            target = (ushort)((so & 0xFFC0) >> 1);
            //last 5 bits stay
            target = (ushort)(target | (so & 0x001F));
            return target;
        }

        /// <summary>
        /// Colorcoding converter. more or less default 565 coding
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public static ushort colorToRaw(System.Drawing.Color col)
        {
            // Keeps the top five bits of each component; in the 565 branch green sits at bits
            // 6-10, leaving bit 5 clear. Example: Color(255, 128, 64) packs to 0x7E08 in 555 mode
            // and 0xFC08 otherwise.
            if (Constants.LOCAL_CODING_IS_555)
                return (ushort)((col.R >> 3 << 10) | (col.G >> 3 << 5) | (col.B >> 3));
            else
                return (ushort)((col.R >> 3 << 11) | (col.G >> 3 << 6) | (col.B >> 3));
        }

        /// <summary>
        /// Colorcoding converter. more or less default 565 coding
        /// </summary>
        /// <returns></returns>
        public static System.Drawing.Color rawToColor(ushort ucol)
        {
            int red, green, blue;
            if (Constants.LOCAL_CODING_IS_555)
            {
                // The 0xff mask keeps red within a byte even when bit 15 is set. Components come
                // back as multiples of 8, so 0x7E08 yields (248, 128, 64).
                red = (int)(ucol >> 10 << 3) & 0xff;
                green = (int)((ucol & 0x03E0) >> 5 << 3);
                blue = (int)((ucol & 0x001F) << 3);
                return System.Drawing.Color.FromArgb(red, green, blue);
            }
            else
            {
                // Green is read from bits 6-10 to match colorToRaw and bit 5 is discarded; 0xFC08
                // yields (248, 128, 64).
                red = (int)(ucol >> 11 << 3) & 0xff;
                green = (int)((ucol & 0x07E0) >> 6 << 3);
                blue = (int)((ucol & 0x001F) << 3);
                return System.Drawing.Color.FromArgb(red, green, blue);
            }
        }

        /// <summary>
        /// Colorcoding converter, DIRECTX ONLY: uses 555-shifts to compute int directx color!!
        /// </summary>
        /// <returns></returns>
        public static uint getDesktopColor(ushort ucol)
        {
            // Only the 555 layout is decoded; in 565 mode every input returns 0, a value whose
            // alpha byte is also 0.
            if (Constants.LOCAL_CODING_IS_555)
            {
                int red = (int)(ucol >> 10 << 3) & 0xff;
                int green = (int)((ucol & 0x03E0) >> 5 << 3);
                int blue = (int)((ucol & 0x001F) << 3);
                // Packs as 0xAARRGGBB with alpha fixed at 0xFF; 0x7FFF becomes 0xFFF8F8F8.
                return 0xFF000000 + ((uint)red << 16) + ((uint)green << 8) + ((uint)blue);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Colorcoding converter, DIRECTX ONLY: uses 555-shifts to compute int directx color!!
        /// </summary>
        /// <returns></returns>
        public static System.Drawing.Color getDesktopColorCol(ushort ucol)
        {
            // Same decoding as getDesktopColor but returned as a Color; in 565 mode every input
            // maps to Color.Gold.
            if (Constants.LOCAL_CODING_IS_555)
            {
                int red = (int)(ucol >> 10 << 3) & 0xff;
                int green = (int)((ucol & 0x03E0) >> 5 << 3);
                int blue = (int)((ucol & 0x001F) << 3);
                return System.Drawing.Color.FromArgb(red, green, blue);
            }
            else
            {
                return System.Drawing.Color.Gold;
            }
        }

        #endregion
        //methods

        public static GAPIcolor Black;
        public static GAPIcolor BlackGray;
        public static GAPIcolor DarkGray;
        public static GAPIcolor Gray;
        public static GAPIcolor LightGray;
        public static GAPIcolor White;
        public static GAPIcolor Red;
        public static GAPIcolor Blue;
        public static GAPIcolor Green;
        public static GAPIcolor Yellow;
        public static GAPIcolor Brown;
        public static GAPIcolor Gold;
        public static GAPIcolor Violet;
        public static GAPIcolor Orange;
        public static GAPIcolor DarkGreen;
        public static GAPIcolor DarkOrange;
        public static GAPIcolor DarkBrown;
        public static GAPIcolor DarkBlue;
        public static GAPIcolor DarkViolet;
        public static GAPIcolor LightGreen;
        public static GAPIcolor LightBlue;
        public static GAPIcolor LightYellow;
        public static GAPIcolor LightRed;
        public static GAPIcolor LightViolet;
        public static GAPIcolor GrayRed;
        public static GAPIcolor GrayYellow;
        public static GAPIcolor GrayGreen;
        public static GAPIcolor GrayCyan;
        public static GAPIcolor GrayBlue;
        public static GAPIcolor GrayMagenta;
        public static GAPIcolor YellowWhite;
        public static GAPIcolor DynRed;
        public static GAPIcolor DynBlue;
        public static GAPIcolor DynGreen;
        public static GAPIcolor DynYellow;
        public static GAPIcolor DynGray;
        public static GAPIcolor FadingGreen;
        public static GAPIcolor Rainbow;

        /// <summary>
        /// Runs once at type initialization and stores raw constants for the layout active at that
        /// moment; the palette is not rebuilt if LOCAL_CODING_IS_555 changes afterwards.
        /// </summary>
        static GAPIcolor()
        {
            // The 555 branch assigns only Black through Gold, Violet, DarkViolet, LightViolet and
            // YellowWhite; Orange, DarkGreen, the remaining Dark, Light and Gray variants, the Dyn
            // colors, FadingGreen and Rainbow stay null in that mode.
            if (Constants.LOCAL_CODING_IS_555)
            {
                Black = new GAPIcolor(new ushort[]{0x0000});
                BlackGray = new GAPIcolor(new ushort[]{0x0C63});
                DarkGray = new GAPIcolor(new ushort[] { 0x1CE7 });
                Gray = new GAPIcolor(new ushort[] { 0x3DEF });
                LightGray = new GAPIcolor(new ushort[] { 0x6318 });
                White = new GAPIcolor(new ushort[] { 0x7FFF });
                Red = new GAPIcolor(new ushort[] { 0x7c00 });
                Green = new GAPIcolor(new ushort[] { 0x03e0 });
                Blue = new GAPIcolor(new ushort[] { 0x001F });
                Yellow = new GAPIcolor(new ushort[] { 0x7FE0 });
                Brown = new GAPIcolor(new ushort[] { 0x4000 });
                Gold = new GAPIcolor(new ushort[] { 0x7F20 });
                Violet = new GAPIcolor(new ushort[] { 0x601F });
                DarkViolet = new GAPIcolor(new ushort[] { 0x6010 });
                LightViolet = new GAPIcolor(new ushort[] { 0x769F });
                // Two entries, so in animated mode this color alternates between them as the tick
                // advances.
                YellowWhite = new GAPIcolor(new ushort[] { 0x7FE0, 0xffff });
            }
            else
            {
                Black = new GAPIcolor(new ushort[] { 0x0000 });
                BlackGray = new GAPIcolor(new ushort[] { 0x18C3 });
                DarkGray = new GAPIcolor(new ushort[] { 0x39C7 });
                Gray = new GAPIcolor(new ushort[] { 0x7BCF });
                LightGray = new GAPIcolor(new ushort[] { 0xC618 });
                White = new GAPIcolor(new ushort[] { 0xFFDF });
                Red = new GAPIcolor(new ushort[] { 0xF800 });
                Green = new GAPIcolor(new ushort[] { 0x07C0 });
                Blue = new GAPIcolor(new ushort[] { 0x001F });
                Yellow = new GAPIcolor(new ushort[] { 0xFFC0 });
                Brown = new GAPIcolor(new ushort[] { 0x8000 });
                Gold = new GAPIcolor(new ushort[] { 0xFEC1 });
                Violet = new GAPIcolor(new ushort[] { 0xC01F });
                Orange = new GAPIcolor(new ushort[] { 0xFC80 });
                DarkGreen = new GAPIcolor(new ushort[] { 0x0400 });
                DarkOrange = new GAPIcolor(new ushort[] { 0x9300 });
                DarkBrown = new GAPIcolor(new ushort[] { 0x4000 });
                DarkBlue = new GAPIcolor(new ushort[] { 0x0010 });
                DarkViolet = new GAPIcolor(new ushort[] { 0x3010 });
                LightGreen = new GAPIcolor(new ushort[] { 0xCFD9 });
                LightBlue = new GAPIcolor(new ushort[] { 0xCE1F });
                LightYellow = new GAPIcolor(new ushort[] { 0xFFD8 });
                LightRed = new GAPIcolor(new ushort[] { 0xFDD7 });
                LightViolet = new GAPIcolor(new ushort[] { 0xED1F });
                GrayRed = new GAPIcolor(new ushort[] { 0xCBCF });
                GrayYellow = new GAPIcolor(new ushort[] { 0xCE4F });
                GrayGreen = new GAPIcolor(new ushort[] { 0x7E4F });
                GrayCyan = new GAPIcolor(new ushort[] { 0x7E59 });
                GrayBlue = new GAPIcolor(new ushort[] { 0x7BD9 });
                GrayMagenta = new GAPIcolor(new ushort[] { 0xCBD9 });
                // Multi-entry colors like this one are cycled by Color when animated; this list
                // runs up and back down, so wrapping from the last entry to the first continues
                // the fade.
                YellowWhite = new GAPIcolor(new ushort[] { 
                    0xFFC0, 
                    0xFFC4, 
                    0xFFCC, 
                    0xFFD6, 
                    0xFFDA,
                    0xFFD6, 
                    0xFFCC, 
                    0xFFC4
                    });
                DynRed = new GAPIcolor(new ushort[] { 
                    0xD000, 
                    0xF800, 
                    0xF945, 
                    0xF800});
                DynBlue = new GAPIcolor(new ushort[] { 0x001A, 0x001F, 0x295F, 0x001F });
                DynGreen = new GAPIcolor(new ushort[] { 0x0680, 0x07C0, 0x2FC5, 0x07C0 });
                DynYellow = new GAPIcolor(new ushort[] { 0xD680, 0xFFC0, 0xFFC5, 0xFFC0 });
                DynGray = new GAPIcolor(new ushort[] { 0xAD55, 0x7BCF, 0x4A49, 0x7BCF });
                FadingGreen = new GAPIcolor(new ushort[] { 0x07C0, 0x05C0, 0x03C0, 0x01C0, 0, 0x01C0, 0x03C0, 0x05C0 });
                Rainbow = new GAPIcolor(new ushort[] { 
                    0xF800, 
                    0xFA00, 
                    0xFC00, 
                    0xFDC0, 
                    0xFFC0, 
                    0xBFC0, 
                    0x87C0, 
                    0x47C0, 
                    0x07C0, 
                    0x07C8, 
                    0x07D0, 
                    0x07D7, 
                    0x07DF, 
                    0x05DF, 
                    0x041F, 
                    0x021F, 
                    0x001F, 
                    0x401F, 
                    0x801F, 
                    0xB81F, 
                    0xF81F, 
                    0xF817, 
                    0xF810
                });
            }
        }
    }
}
