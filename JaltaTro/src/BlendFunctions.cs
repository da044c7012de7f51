/*
 * Supplies a fixed set of per-pixel blend modes as public static BlendFunction delegates, each
 * combining two 16-bit pixel words into one. Arithmetic modes split a pixel into red (0xF800),
 * green (0x07C0) and blue (0x001F) fields, work on each field separately and saturate at its
 * limits. Bitwise modes act on the whole word at once. The private functions share static scratch
 * fields rather than locals, and some modes ignore one of their two arguments.
 */
namespace JaltaTro
{
    /// <summary>
    /// This class founds the base for all blend-functions.
    /// </summary>
    
    public abstract class BlendFunctions
    {
		#region public variables
        //a bunch of functions...
        public static BlendFunction solid = new BlendFunction(solidPainting);
        public static BlendFunction blend = new BlendFunction(semiTransBlend);
        public static BlendFunction add = new BlendFunction(semiTransAdd);
        public static BlendFunction halfAdd = new BlendFunction(semiTransHalfAdd);
        public static BlendFunction sub = new BlendFunction(semiTransSub);
        public static BlendFunction darker = new BlendFunction(darken);
        public static BlendFunction brighter = new BlendFunction(brighten);
        public static BlendFunction AND = new BlendFunction(semiTransAND);
        public static BlendFunction OR = new BlendFunction(semiTransOR);
        public static BlendFunction NOR = new BlendFunction(semiTransNOR);
        public static BlendFunction XOR = new BlendFunction(semiTransXOR);
        public static BlendFunction NAND = new BlendFunction(semiTransNAND);
        public static BlendFunction invert = new BlendFunction(invertize);
        public static BlendFunction transparent = new BlendFunction(fullyTransparent);
		#endregion

        #region funcions used in the blend-functions

        /// <summary>
        /// Scratch values shared by every arithmetic blend call; each call overwrites them before
        /// reading them.
        /// </summary>
        static ushort nuR, nuG, nuB;
        static int temp;

        private static ushort fullyTransparent(ushort sourceRGB, ushort targetRGB)
        {
            // Ignores the second argument and returns the first pixel unchanged.
            return sourceRGB;
        }

        /// <summary>
        /// Averages two RGB565 pixels: each is halved and 0x7bef drops the bit each shift moves
        /// into the next channel, so channels never carry into each other.
        /// </summary>
        private static ushort semiTransBlend(ushort sourceRGB, ushort targetRGB)
        {
            // Example: 0xFFFF and 0x0000 give 0x7FFF & 0x7BEF = 0x7BEF, plus 0, so 0x7BEF.
            return (ushort)((((sourceRGB>>1)&0x7bef)+((targetRGB>>1)&0x7bef)));
        }

        private static ushort semiTransAdd(ushort sourceRGB, ushort targetRGB)
        {
            // The red sum can exceed 16 bits. After the ushort cast it wraps to a value below the
            // first operand, which is how overflow is detected. Example: 0x8000 + 0x8000 wraps to
            // 0, which is below 0x8000, so red clamps to 0xF800.
            temp = sourceRGB&0xF800;
            nuR = (ushort)(temp+(targetRGB&0xF800));
            if(nuR<temp)
                nuR = 0xF800;
            // Green and blue sums fit in a ushort, so they are clamped by comparing against each
            // field's maximum.
            nuG = (ushort)((sourceRGB&0x07C0)+(targetRGB&0x07C0));
            if(nuG>0x07C0)
                nuG = 0x07C0;
            nuB = (ushort)((sourceRGB&0x001F)+(targetRGB&0x001F));
            if(nuB>0x001f)
                nuB = 0x001f;
            return (ushort)(nuR | nuG | nuB);
        }
		private static ushort semiTransHalfAdd(ushort sourceRGB, ushort targetRGB)
		{
            // The source is halved before the same saturating add as semiTransAdd.
            sourceRGB>>=1;
            temp = sourceRGB&0xF800;
            nuR = (ushort)(temp+(targetRGB&0xF800));
            if(nuR<temp)
                nuR = 0xF800;
            nuG = (ushort)((sourceRGB&0x07C0)+(targetRGB&0x07C0));
            if(nuG>0x07C0)
                nuG = 0x07C0;
            nuB = (ushort)((sourceRGB&0x001F)+(targetRGB&0x001F));
            if(nuB>0x001f)
                nuB = 0x001f;
            return (ushort)(nuR | nuG | nuB);
		}
        private static ushort semiTransSub(ushort sourceRGB, ushort targetRGB)
        {
            // If the target field is larger, the difference is negative and wraps to a large
            // ushort. The following comparison catches this and clamps the field to zero.
            nuR = (ushort)((sourceRGB&0xF800)-(targetRGB&0xF800));
            if(nuR>sourceRGB)
            {
                nuR = 0;
            }
            else
                nuR = (ushort)(nuR&0xF800);
            nuG = (ushort)((sourceRGB&0x07C0)-(targetRGB&0x07C0));
            if(nuG>0x07C0)
            {
                nuG = 0;
            }
            else
                nuG = (ushort)(nuG&0x07C0);
            nuB = (ushort)((sourceRGB&0x001F)-(targetRGB&0x001F));
            if(nuB>0x001f)
            {
                nuB = 0;
            }
            else
                nuB = (ushort)(nuB&0x001f);
            return (ushort)(nuR | nuG | nuB);
        }
        private static ushort darken(ushort sourceRGB, ushort targetRGB)
        {
            // Halves every channel of the first pixel and ignores the second. 0x7BEF clears the
            // bits each shift moves into a neighbouring channel.
            return (ushort)(((sourceRGB>>1)&0x7bef));
        }

        private static ushort brighten(ushort sourceRGB, ushort targetRGB)
        {
            // Doubles each channel and adds one to each, clamping every channel at its
            // maximum.
            temp = ((sourceRGB&0xF800)<<1)+0x0800;
            // Example: red 0x4000 doubles to 0x8000 plus 0x0800, giving 0x8800. Red 0xF800 gives
            // 0x1F800, which clamps to 0xF800.
            nuR = (ushort)(temp>0xF800 ? 0xF800 : temp);
            temp = ((sourceRGB&0x07C0)<<1)+0x0040;
            nuG = (ushort)(temp>0x07C0 ? 0x07C0 : temp);
            temp = ((sourceRGB&0x001F)<<1)+0x0001;
            nuB = (ushort)(temp>0x001F ? 0x001F : temp);
            return (ushort)(nuR | nuG | nuB);
        }

        private static ushort solidPainting(ushort sourceRGB, ushort targetRGB)
        {
            // Ignores the first argument and returns the second.
            return targetRGB;
        }

        private static ushort semiTransAND(ushort sourceRGB, ushort targetRGB)
        {
            // The bitwise modes work on the whole 16-bit word, so no masking or clamping is
            // needed.
            return (ushort)((sourceRGB&targetRGB));
        }

        private static ushort semiTransNAND(ushort sourceRGB, ushort targetRGB)
        {
            // The complement turns each bit off where both pixels have it set.
            return (ushort)~(sourceRGB&targetRGB);
        }

        private static ushort semiTransOR(ushort sourceRGB, ushort targetRGB)
        {
            return (ushort)((sourceRGB|targetRGB));
        }

        private static ushort semiTransNOR(ushort sourceRGB, ushort targetRGB)
        {
            return (ushort)~(sourceRGB|targetRGB);
        }

        private static ushort semiTransXOR(ushort sourceRGB, ushort targetRGB)
        {
            return (ushort)((sourceRGB^targetRGB));
        }

        private static ushort invertize(ushort sourceRGB, ushort targetRGB)
        {
            // Inverts all 16 bits of the first pixel and ignores the second.
            return (ushort)((sourceRGB^0xFFFF));
        }


		#endregion
    }
}
