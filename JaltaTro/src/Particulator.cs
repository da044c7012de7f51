/*
 * Breaks a sprite into one-pixel particles and animates them. The constructor picks a layout from
 * ParticleEffectType. Linear gives each pixel a speed proportional to its offset from the sprite
 * centre. Round gives every pixel the same speed, pointing away from the centre. Random gives each
 * pixel random signs and sizes. Each layout fills parallel arrays of colour, position and velocity
 * for the non-zero, non-transparent pixels only, and sets its own gravity. Each update moves the
 * particles, applies wind and gravity, scales by acceleration and can fade colours. drawYourself
 * then plots them into a frame buffer with a 240-pixel row stride, inside the clip rectangle.
 */
namespace JaltaTro
{
    public class Particulator
    {

        #region Fields

        /// <summary>
        /// Visible area for drawYourself, with Right and Bottom exclusive. Because the buffer
        /// stride is fixed at 240, the rectangle must stay inside the buffer.
        /// </summary>
        protected System.Drawing.Rectangle clipRectangle;

        protected ushort[] pixels;

        protected FPint[] posX;

        protected FPint[] posY;

        protected FPint[] deltaX;

        protected FPint[] deltaY;

        protected FPint centerX;

        protected FPint centerY;

        protected bool blackensOut = false;

        protected bool whitensOut = false;

        protected FPint accelerationX;

        protected FPint accelerationY;

        protected FPint gravity;

        protected FPint wind;

        #endregion
        #region Properties
        public System.Drawing.Rectangle ClipRectangle
        {
            set
            {
                clipRectangle = value;
            }
            get { return clipRectangle; }
        }
        public FPint HorizontalAcceleration
        {
            set
            {
                accelerationX = value;
            }
            get
            {
                return accelerationX;
            }
        }
        public FPint VerticalAcceleration
        {
            set
            {
                accelerationY = value;
            }
            get
            {
                return accelerationY;
            }
        }
        public FPint Gravity
        {
            set
            {
                gravity = value;
            }
            get
            {
                return gravity;
            }
        }
        public FPint Wind
        {
            set
            {
                wind = value;
            }
            get
            {
                return wind;
            }
        }

        /// <summary>
        /// Setting true clears WhitensOut so at most one fade runs. Setting false leaves WhitensOut
        /// unchanged.
        /// </summary>
        public bool BlackensOut
        {
            set
            {
                if (value)
                    whitensOut = false;
                blackensOut = value;
            }
            get
            {
                return blackensOut;
            }
        }

        /// <summary>
        /// Mirror of BlackensOut: setting true clears it.
        /// </summary>
        public bool WhitensOut
        {
            set
            {
                if (value)
                    blackensOut = false;
                whitensOut = value;
            }
            get
            {
                return whitensOut;
            }
        }
        #endregion
        #region Constructors
        public Particulator(GAPIimage toExplode, int xCoordPixel, int yCoordPixel,
            ParticleEffectType type, FPint velocity)
        {
            // The clip rectangle is set before any particles are created. It defaults to a 240x320
            // area at the origin.
            clipRectangle = new System.Drawing.Rectangle(0, 0, 240, 320);
            if (type == ParticleEffectType.linear)
            {
                createLinear(toExplode, xCoordPixel, yCoordPixel, velocity);
            }
            else if (type == ParticleEffectType.round)
            {
                createRound(toExplode, xCoordPixel, yCoordPixel, velocity);
            }
            else if (type == ParticleEffectType.random)
            {
                createRandom(toExplode, xCoordPixel, yCoordPixel, velocity);
            }
        }

        private void createLinear(GAPIimage toExplode, int xCoordPixel, int yCoordPixel, FPint velocity)
        {
            ushort[] pic = toExplode.Image;
            int subArrayLength = pic.Length;
            int xCoord = xCoordPixel;
            int yCoord = yCoordPixel;
            // The centre uses integer division, so a 5-pixel-wide sprite at x=10 gets centerX 12.
            centerX = (FPint)(xCoordPixel + toExplode.Width / 2);
            centerY = (FPint)(yCoordPixel + toExplode.Height / 2);
            //calculate how many pixels to use
            int pixelLength = 0;
            // A first pass counts the usable pixels, so the arrays are sized exactly. The fill
            // pass below must use the same colour test.
            for (int i = 0; i < subArrayLength; i++)
            {
                if (pic[i] != (ushort)0 && pic[i] != Constants.TRANSP_COLOR)
                    pixelLength++;
            }
            //instance the arrays
            pixels = new ushort[pixelLength];
            posX = new FPint[pixelLength];
            posY = new FPint[pixelLength];
            deltaX = new FPint[pixelLength];
            deltaY = new FPint[pixelLength];
            //fill the arrays
            pixelLength = -1;
            ushort daColor;
            int counter = 0;
            FPint pixelX;
            FPint pixelY;
            FPint ydelta;
            FPint velocityBy50;
            // Despite its name, velocityBy50 holds velocity / 20 in this layout.
            velocityBy50 = velocity / (FPint)20;
            for (int y = 0; y < toExplode.Height; y++)
            {
                pixelY = (FPint)(yCoord + y);
                // Vertical speed is doubled against horizontal. With velocity 4, a pixel 10 right
                // and 5 below the centre gets deltaX 10*0.2 = 2 and deltaY 5*0.2*2 = 2.
                ydelta = (pixelY - centerY) * velocityBy50 * (FPint)2;
                for (int x = 0; x < toExplode.Width; x++)
                {
                    pixelLength++;
                    daColor = pic[pixelLength];
                    if (daColor != 0 && daColor != Constants.TRANSP_COLOR)
                    {
                        pixels[counter] = daColor;

                        posX[counter] = (FPint)(xCoord + x);
                        posY[counter] = pixelY;
                        pixelX = posX[counter] - centerX;
                        deltaX[counter] = pixelX * velocityBy50;
                        deltaY[counter] = ydelta;
                        counter++;
                    }
                }
            }
            accelerationX = (FPint)1;
            accelerationY = (FPint)1;
            gravity = (FPint)1.5f;
            wind = (FPint)0;
        }

        private void createRandom(GAPIimage toExplode, int xCoordPixel, int yCoordPixel, FPint velocity)
        {
            ushort[] pic = toExplode.Image;
            int pixelLength = 0;
            for (int i = 0; i < pic.Length; i++)
            {
                if (pic[i] != (ushort)0 && pic[i] != Constants.TRANSP_COLOR)
                    pixelLength++;
            }
            //instance the arrays
            pixels = new ushort[pixelLength];
            posX = new FPint[pixelLength];
            posY = new FPint[pixelLength];
            deltaX = new FPint[pixelLength];
            deltaY = new FPint[pixelLength];
            //fill the arrays
            pixelLength = -1;
            // The bound is |velocity*10|, at least 1. Random.Next's upper bound is exclusive, so
            // each component is ±[1, max-1]/10. With velocity 2 that is ±0.1 to ±1.9. When the
            // bound is 1, Next(1,1) returns 1, so the step is ±0.1.
            int xMRandomMax = (int)(velocity * (FPint)10);
            if (xMRandomMax < 0)
                xMRandomMax = 0 - xMRandomMax;
            if (xMRandomMax < 1)
                xMRandomMax = 1;
            int counter = 0;
            FPint pixelY;
            FPint factor = (FPint)10;
            for (int y = 0; y < toExplode.Height; y++)
            {
                pixelY = (FPint)(yCoordPixel + y);
                for (int x = 0; x < toExplode.Width; x++)
                {
                    pixelLength++;
                    if (pic[pixelLength] != (ushort)0 && pic[pixelLength] != Constants.TRANSP_COLOR)
                    {
                        pixels[counter] = pic[pixelLength];
                        posX[counter] = (FPint)(xCoordPixel + x);
                        posY[counter] = pixelY;
                        // The sign of each component is chosen independently by a coin flip, so
                        // particles spread into all four quadrants.
                        if (Constants.randomizer.Next(0, 2) == 1)
                        {
                            deltaX[counter] = (FPint)Constants.randomizer.Next(1, xMRandomMax) / factor;
                        }
                        else
                        {
                            deltaX[counter] = (FPint)(-Constants.randomizer.Next(1, xMRandomMax)) / factor;
                        }
                        if (Constants.randomizer.Next(0, 2) == 1)
                        {
                            deltaY[counter] = (FPint)Constants.randomizer.Next(1, xMRandomMax) / factor;
                        }
                        else
                        {
                            deltaY[counter] = (FPint)(-Constants.randomizer.Next(1, xMRandomMax)) / factor;
                        }
                        counter++;
                    }
                }
            }
            accelerationX = (FPint)1;
            accelerationY = (FPint)1;
            gravity = (FPint)1;
            wind = (FPint)0;
        }

        private void createRound(GAPIimage toExplode, int xCoordPixel, int yCoordPixel, FPint velocity)
        {
            ushort[] pic = toExplode.Image;
            int subArrayLength = pic.Length;
            centerX = (FPint)(xCoordPixel + toExplode.Width / 2);
            centerY = (FPint)(yCoordPixel + toExplode.Height / 2);
            //calculate how many pixels to use
            int pixelLength = 0;
            for (int i = 0; i < subArrayLength; i++)
            {
                if (pic[i] != (ushort)0 && pic[i] != Constants.TRANSP_COLOR)
                    pixelLength++;
            }
            //instance the arrays
            pixels = new ushort[pixelLength];
            posX = new FPint[pixelLength];
            posY = new FPint[pixelLength];
            deltaX = new FPint[pixelLength];
            deltaY = new FPint[pixelLength];
            //fill the arrays
            pixelLength = -1;
            ushort daColor;
            int counter = 0;
            FPint xDelta;
            FPint yDelta;
            FPint tmpBetrag;
            FPint tmpFactor;
            FPint pixelX;
            FPint pixelY;
            FPint pixelsquared;
            FPint zero = (FPint)0;
            // Here velocityBy50 is velocity / 2, the common speed of every particle.
            FPint velocityBy50 = velocity * (FPint)0.5f;
            for (int y = 0; y < toExplode.Height; y++)
            {
                pixelY = (FPint)(yCoordPixel + y);
                yDelta = pixelY - centerY;
                pixelsquared = yDelta * yDelta;
                for (int x = 0; x < toExplode.Width; x++)
                {
                    pixelLength++;
                    daColor = pic[pixelLength];
                    if (daColor != 0 && daColor != Constants.TRANSP_COLOR)
                    {
                        pixels[counter] = daColor;

                        posX[counter] = (FPint)(xCoordPixel + x);
                        posY[counter] = pixelY;
                        pixelX = posX[counter] - centerX;
                        xDelta = pixelX * pixelX;
                        // Distance from the centre. Dividing by it normalises the direction. With
                        // velocity 4 and offset (3,4): distance 5, factor 2/5 = 0.4, delta
                        // (1.2,1.6), speed 2.
                        tmpBetrag = FPint.sqrt(xDelta + pixelsquared);
                        // A pixel exactly at the centre has no direction. It borrows the previous
                        // particle's velocity, or keeps the array default if it is the first
                        // particle.
                        if (tmpBetrag == zero)
                        {
                            if (counter > 0)
                            {
                                deltaX[counter] = deltaX[counter - 1];
                                deltaY[counter] = deltaY[counter - 1];
                            }
                        }
                        else
                        {
                            tmpFactor = velocityBy50 / tmpBetrag;
                            deltaX[counter] = pixelX * tmpFactor;
                            deltaY[counter] = yDelta * tmpFactor;
                        }
                        counter++;
                    }
                }
            }
            accelerationX = (FPint)1;
            accelerationY = (FPint)1;
            gravity = (FPint)0.5f;
            wind = (FPint)0;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Order per particle: move with the current velocity, then add wind and gravity, then
        /// multiply by acceleration. Gravity is added to deltaY each frame and rows grow downward
        /// in drawYourself, so particles drift down. With the default acceleration of 1, the
        /// multiply changes nothing.
        /// </summary>
        public void update()
        {
            for (int i = 0; i < pixels.Length; i++)
            {
                posX[i] = posX[i] + deltaX[i];
                posY[i] = posY[i] + deltaY[i];
                deltaX[i] = deltaX[i] + wind;
                deltaY[i] = deltaY[i] + gravity;
                deltaX[i] = deltaX[i] * accelerationX;
                deltaY[i] = deltaY[i] * accelerationY;
            }
            if (blackensOut)
            {
                // Each step lowers the field under mask 63488 by 2048, the field under 1984 by 64,
                // and the low five bits by 1, each only while that field is non-zero. The checks
                // keep every subtraction inside its own field, so no borrow crosses into the
                // neighbouring bits.
                for (int i = 0; i < pixels.Length; i++)
                {
                    if ((pixels[i] & 63488) != 0)
                        pixels[i] = (ushort)(pixels[i] - 2048);
                    if ((pixels[i] & 1984) != 0)
                        pixels[i] = (ushort)(pixels[i] - 64);
                    if ((pixels[i] & 31) != 0)
                        pixels[i]--;
                }
            }
            else if (whitensOut)
            {
                // The reverse of the blackening loop: each field rises by one step until it is
                // full. The largest non-full value plus one step exactly fills the field, so no
                // carry spills over.
                for (int i = 0; i < pixels.Length; i++)
                {
                    if ((pixels[i] & 63488) < 63488)
                        pixels[i] = (ushort)(pixels[i] + 2048);
                    if ((pixels[i] & 1984) < 1984)
                        pixels[i] = (ushort)(pixels[i] + 64);
                    if ((pixels[i] & 31) < 31)
                        pixels[i]++;
                }
            }
        }

        /// <summary>
        /// The clip limits are inclusive after subtracting 1 from Right and Bottom. Positions are
        /// truncated to int, and particles outside the clip are skipped rather than wrapped.
        /// </summary>
        public unsafe void drawYourself(ushort* buffer)
        {
            int xpix;
            int ypix;
            int xmin = clipRectangle.Left;
            int xmax = clipRectangle.Right - 1;
            int ymin = clipRectangle.Top;
            int ymax = clipRectangle.Bottom - 1;
            for (int i = 0; i < pixels.Length; i++)
            {
                xpix = (int)posX[i];
                if (xpix >= xmin && xpix <= xmax)
                {
                    ypix = (int)posY[i];
                    if (ypix >= ymin && ypix <= ymax)
                    {
                        *(buffer + ypix * 240 + xpix) = pixels[i];
                    }
                }
            }
        }
        #endregion
    }
}
