/*
 * Stores signed fixed-point numbers as an int scaled by 4096, so the low 12 bits hold the fraction
 * and one raw step is 1/4096. Values are multiplied by 4096 and truncated on the way in.
 * Arithmetic works directly on the raw ints. The trig and root helpers go through float and double
 * and then quantise the result again. Comparisons with plain ints scale the int up, so fractional
 * parts still count.
 */
using System;

namespace JaltaTro
{
    public struct FPint
    {
        /// <summary>
        /// Raw scaled value: 1.5 is stored as 6144 and -0.25 as -1024. Only 20 bits remain for the
        /// integer part, so magnitudes must stay below 524288.
        /// </summary>
        private int valu;

        /// <summary>
        /// Truncates to 12867 raw, about 3.14136; PI_HALF likewise stores 6433.
        /// </summary>
        public static FPint PI = (FPint)(float)Math.PI;
        public static FPint PI_HALF = (FPint)(float)(Math.PI/2f);

        public FPint(float sourceValue)
        {
            valu = (int)(sourceValue * 4096f);
        }

        public FPint(double sourceValue)
        {
            valu = (int)(sourceValue * 4096);
        }

        public FPint(int sourceValue)
        {
            // Shifting by 12 equals multiplying by 4096, so 3 becomes 12288.
            valu = sourceValue << 12;
        }

        public override bool Equals(object obj)
        {
            return (obj is FPint && ((FPint)obj).valu==valu);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static explicit operator int(FPint fp)
        {
            // The arithmetic shift floors instead of truncating: 1.5 gives 1, but -1.5 (raw -6144)
            // gives -2.
            return fp.valu >> 12;
        }

        public static explicit operator FPint(int i)
        {
            return new FPint(i);
        }

        public static explicit operator FPint(float f)
        {
            FPint temp;
            temp.valu = (int)(f * 4096f);
            return (temp);
        }

        public static explicit operator FPint(double d)
        {
            FPint temp;
            temp.valu = (int)(d * 4096.0);
            return (temp);
        }

        public static FPint operator -(FPint toNegate)
        {
            FPint toReturn;
            toReturn.valu = -toNegate.valu;
            return (toReturn);
        }

        public static FPint operator ++(FPint toIncrement)
        {
            FPint toReturn;
            toReturn.valu = toIncrement.valu + 4096;
            return(toReturn);
        }

        public static bool operator <(FPint a, FPint b)
        {
            return a.valu < b.valu;
        }
        public static bool operator >(FPint a, FPint b)
        {
            return a.valu > b.valu;
        }
        public static bool operator <=(FPint a, int b)
        {
            // b<<12 puts the int on the same scale, so 2.5 <= 2 is false (10240 <= 8192).
            return a.valu <= b<<12;
        }
        public static bool operator >=(FPint a, int b)
        {
            return a.valu >= b<<12;
        }
        public static bool operator <(FPint a, int b)
        {
            return a.valu < b << 12;
        }
        public static bool operator >(FPint a, int b)
        {
            return a.valu > b << 12;
        }

        public static FPint operator +(FPint summandA, FPint summandB)
        {
            FPint toReturn;
            toReturn.valu = summandA.valu + summandB.valu;
            return (toReturn);
        }

        public static FPint operator -(FPint from, FPint amount)
        {
            FPint toReturn;
            toReturn.valu = from.valu - amount.valu;
            return (toReturn);
        }

        /// <summary>
        /// The raw product carries 4096 squared, so it is formed in a long and shifted back by 12.
        /// For 1.5*2.0, 6144*8192 = 50331648, which shifts to 12288, i.e. 3.0.
        /// </summary>
        public static FPint operator *(FPint faktorA, FPint faktorB)
        {
            // dum dum dum
            long toReturn = (long)faktorA.valu * (long)faktorB.valu;
            toReturn >>= 12; // shifting right inserts zeroes - the needed !!!
            FPint asFPint;
            asFPint.valu = (int)toReturn; // might result in artifacts - who cares?
            return asFPint;
        }

        public static bool operator ==(FPint a, FPint b)
        {
            return a.valu == b.valu;
        }

        public static bool operator ==(FPint a, int b)
        {
            // Multiplying by 4096 matches the comparison operators' scaling, so 2.0 == 2 holds and
            // 2.5 == 2 does not.
            return a.valu == b*4096;
        }

        public static bool operator !=(FPint a, FPint b)
        {
            return !(a.valu == b.valu);
        }

        public static bool operator !=(FPint a, int b)
        {
            return !(a.valu == b*4096);
        }

        public static FPint operator /(FPint toDivide, FPint by)
        {
            // The dividend is pre-scaled by 4096 in a long so the quotient keeps its scale:
            // (12288<<12)/8192 = 6144, so 3.0/2.0 is 1.5. The division truncates toward zero, and
            // a zero divisor throws DivideByZeroException.
            long toReturn = ((long)toDivide.valu<<12) /by.valu;
            FPint asFPint;
            asFPint.valu = (int)toReturn;
            return asFPint;
        }

        public static float toFloat(FPint toConvert)
        {
            float toReturn = toConvert.valu;
            toReturn /= 4096f;
            return (toReturn);
        }

        public static FPint sin(/*radiant!*/ FPint radAngle)
        {
            FPint toReturn = (FPint) Math.Sin(toFloat(radAngle));
            return toReturn;
        }

        public static FPint cos(/*radiant!*/FPint radAngle)
        {
            FPint toReturn = (FPint)Math.Cos(toFloat(radAngle));
            return toReturn;
        }

        public static FPint arctan(int y, int x)
        {
            // Takes plain ints, so the angle of the vector (x, y) comes straight from Math.Atan2.
            // For (1, 1) that is about 0.785, stored as 3216.
            return (FPint)Math.Atan2(y, x);
        }

        public static FPint sqrt(FPint toRoot)
        {
            FPint toReturn = (FPint) Math.Sqrt(toFloat(toRoot));
            return toReturn;
        }

        public static string toString(FPint toConvert)
        {
            return "" + toFloat(toConvert);
        }

        public override string ToString()
        {
            return "" + toFloat(this);
        }
    }
}
