/*
 * Same fixed-point scheme as FPint, but held in a short scaled by 64. That gives steps of 1/64 and
 * a range of about -512 to 511.98. Ints, floats and doubles convert implicitly. Every result is
 * cast back to short, which in an unchecked context wraps silently once it leaves that range.
 */
using System;

namespace JaltaTro
{
    public struct FPshort
    {
        /// <summary>
        /// Raw scaled value: 2.5 is stored as 160.
        /// </summary>
        private short valu;

        /// <summary>
        /// 3.14159*64 truncates to 201, so PI here is 3.140625.
        /// </summary>
        public static FPshort PI = (FPshort)(float)Math.PI;

        public FPshort(float sourceValue)
        {
            valu = (short)(sourceValue * 64f);
        }

        public FPshort(int sourceValue)
        {
            valu = (short)(sourceValue * 64);
        }

        public static explicit operator int(FPshort fp)
        {
            // Division truncates toward zero, so -1.5 (raw -96) gives -1, where FPint's shift
            // gives -2.
            return fp.valu / 64;
        }

        public static implicit operator FPshort(int i)
        {
            FPshort temp;
            // Out-of-range input wraps: 600 gives 38400, which in an unchecked context becomes
            // -27136.
            temp.valu = (short)(i * 64);
            return (temp);
        }

        public static implicit operator FPshort(float f)
        {
            FPshort temp;
            temp.valu = (short)(f * 64f);
            return (temp);
        }

        public static implicit operator FPshort(double d)
        {
            FPshort temp;
            temp.valu = (short)(d * 64.0);
            return (temp);
        }

        public static FPshort operator -(FPshort toNegate)
        {
            FPshort toReturn;
            toReturn.valu = (short)-toNegate.valu;
            return (toReturn);
        }

        public static FPshort operator ++(FPshort toIncrement)
        {
            FPshort toReturn;
            toReturn.valu = (short)(toIncrement.valu + 64);
            return toReturn;
        }

        public static bool operator <(FPshort a, FPshort b)
        {
            return a.valu < b.valu;
        }
        public static bool operator >(FPshort a, FPshort b)
        {
            return a.valu > b.valu;
        }
        public static bool operator <(FPshort a, int b)
        {
            return a.valu < b*64;
        }
        public static bool operator >(FPshort a, int b)
        {
            return a.valu > b * 64;
        }

        public static FPshort operator +(FPshort summandA, FPshort summandB)
        {
            FPshort toReturn;
            toReturn.valu = (short)(summandA.valu + summandB.valu);
            return (toReturn);
        }

        public static FPshort operator -(FPshort from, FPshort amount)
        {
            FPshort toReturn;
            toReturn.valu = (short)(from.valu - amount.valu);
            return (toReturn);
        }

        /// <summary>
        /// Two shorts multiply into an int without overflow, and the shift by 6 removes the extra
        /// factor of 64. For 1.5*2.0, 96*128 = 12288, which shifts to 192, i.e. 3.0.
        /// </summary>
        public static FPshort operator *(FPshort faktorA, FPshort faktorB)
        {
            // dum dum dum
            int toReturn = faktorA.valu * faktorB.valu;
            toReturn >>= 6; // shifting right inserts zeroes - the needed !!!
            FPshort asFPshort;
            asFPshort.valu = (short)toReturn; // might result in artifacts - who cares?
            return asFPshort;
        }

        public static FPshort operator /(FPshort toDivide, FPshort by)
        {
            // Pre-scaling the dividend by 64 keeps the quotient's scale: 3.0/2.0 becomes 12288/128
            // = 96, i.e. 1.5. A zero divisor throws.
            int toReturn = (toDivide.valu<<6) /by.valu;
            FPshort asFPshort;
            asFPshort.valu = (short)toReturn;
            return asFPshort;
        }

        public static float toFloat(FPshort toConvert)
        {
            float toReturn = toConvert.valu;
            toReturn /= 64f;
            return (toReturn);
        }

        public static FPshort sin(/*radiant!*/FPshort radAngle)
        {
            // Results are quantised to 1/64: sin(0.5) = 0.479 is stored as 30, i.e. 0.46875.
            FPshort toReturn = (FPshort)Math.Sin(toFloat(radAngle));
            return toReturn;
        }

        public static FPshort cos(/*radiant!*/FPshort radAngle)
        {
            FPshort toReturn = (FPshort)Math.Cos(toFloat(radAngle));
            return toReturn;
        }

        public static string toString(FPshort toConvert)
        {
            return "" + toFloat(toConvert);
        }

        public override string ToString()
        {
            return "" + toFloat(this);
        }
    }
}
