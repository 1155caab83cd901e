/*
 * Wraps a double so values can be compared with a fixed tolerance. Implicit conversions let int,
 * float and double flow in and out. Arithmetic unwraps both operands and rewraps the plain double
 * result. == and != treat values within margin as equal, while the ordering operators stay exact,
 * so 1.0 and 1.000001 are both equal and less-than.
 */
using System;

namespace SoltaDor
{
    public struct MnDouble
    {
        private double m_value;
        /// <summary>
        /// Absolute tolerance for == and !=, so 1.0 == 1.00001 holds but 1.0 == 1.00002 does not;
        /// it does not scale with the size of the values.
        /// </summary>
        public const double margin = 1e-5;

        public MnDouble(int value)
        {
            m_value = value;
        }
        public MnDouble(float value)
        {
            m_value = value;
        }
        public MnDouble(double value)
        {
            m_value = value;
        }

        public static implicit operator MnDouble(int value)
        {
            return new MnDouble(value);
        }
        /// <summary>
        /// The float widens to double, so the stored value keeps the float's rounding, e.g. 0.1f
        /// becomes about 0.100000001.
        /// </summary>
        public static implicit operator MnDouble(float value)
        {
            return new MnDouble(value);
        }
        public static implicit operator MnDouble(double value)
        {
            return new MnDouble(value);
        }
        public static implicit operator double(MnDouble value)
        {
            return value.m_value;
        }

        public static MnDouble operator +(MnDouble lhs, MnDouble rhs)
        {
            var value = lhs.m_value + rhs.m_value;
            return new MnDouble(value);
        }
        public static MnDouble operator -(MnDouble lhs, MnDouble rhs)
        {
            var value = lhs.m_value - rhs.m_value;
            return new MnDouble(value);
        }
        public static MnDouble operator *(MnDouble lhs, MnDouble rhs)
        {
            var value = lhs.m_value * rhs.m_value;
            return new MnDouble(value);
        }
        /// <summary>
        /// There is no zero check, so dividing by zero gives infinity or NaN as ordinary double
        /// division does.
        /// </summary>
        public static MnDouble operator /(MnDouble lhs, MnDouble rhs)
        {
            var value = lhs.m_value / rhs.m_value;
            return new MnDouble(value);
        }
        public static bool operator ==(MnDouble lhs, MnDouble rhs)
        {
            // The comparison is inclusive, so a difference of exactly margin still counts as
            // equal.
            return Math.Abs(lhs.m_value - rhs.m_value) <= margin;
        }
        public static bool operator !=(MnDouble lhs, MnDouble rhs)
        {
            return !(lhs == rhs);
        }
        public static bool operator >(MnDouble lhs, MnDouble rhs)
        {
            return lhs.m_value > rhs.m_value;
        }
        public static bool operator <(MnDouble lhs, MnDouble rhs)
        {
            return lhs.m_value < rhs.m_value;
        }
        public static bool operator >=(MnDouble lhs, MnDouble rhs)
        {
            return lhs.m_value >= rhs.m_value;
        }
        public static bool operator <=(MnDouble lhs, MnDouble rhs)
        {
            return lhs.m_value <= rhs.m_value;
        }

        public override bool Equals(object obj)
        {
            // Boxed values of any other type, including a plain double, return false; only a boxed
            // MnDouble reaches the tolerant ==.
            return obj is MnDouble && this == (MnDouble)obj;
        }
        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }
        public override string ToString()
        {
            // Prints eight fixed decimals, so 0.5 becomes 0.50000000.
            return string.Format("{0:F8}", m_value);
        }

        public MnDouble Round(int digits = 2)
        {
            return this;
        }
    }
}
