/*
 * Three-component vector built on MnDouble, so every comparison uses the 1e-5 tolerance, including
 * ==, magnitude's cache check and normalized's zero test. Arithmetic operators take their vector
 * operand by value, change that copy and return it, leaving the caller's vectors unchanged.
 * Implicit conversions move values to and from Unity's Vector3, narrowing each component to float
 * on the way out.
 */
using System;

namespace SoltaDor
{
    public struct MnVector3
    {
        public MnDouble x;
        public MnDouble y;
        public MnDouble z;

        /// <summary>
        /// Cached length, which magnitude checks against sqrMagnitude before returning it.
        /// </summary>
        private MnDouble m_magnitude;

        public MnVector3(MnDouble x, MnDouble y, MnDouble z)
        {
            this.x = x;
            this.y = y;
            this.z = z;

            m_magnitude = 0;
        }

        public static MnVector3 zero
        {
            get
            {
                return default(MnVector3);
            }
        }

        public MnDouble sqrMagnitude
        {
            get
            {
                return x * x + y * y + z * z;
            }
        }
        public MnDouble magnitude
        {
            get
            {
                var sqr = sqrMagnitude;
                // Recomputes when the cached value squared differs from sqrMagnitude by more than
                // 1e-5. For (3,0,4) the cache 0 gives 0 against 25, so it becomes 5. A zero vector
                // matches the cached 0 and skips Math.Sqrt.
                if (m_magnitude * m_magnitude != sqr)
                {
                    m_magnitude = (MnDouble)Math.Sqrt(sqr);
                }
                return m_magnitude;
            }
        }
        public MnVector3 normalized
        {
            get
            {
                var _magnitude = magnitude;
                // Lengths within 1e-5 of zero return the zero vector instead of dividing.
                return _magnitude == 0 ? default(MnVector3) : this / _magnitude;
            }
        }

        public static implicit operator UnityEngine.Vector3(MnVector3 value)
        {
            return new UnityEngine.Vector3((float)value.x, (float)value.y, (float)value.z);
        }
        public static implicit operator MnVector3(UnityEngine.Vector3 value)
        {
            return new MnVector3(value.x, value.y, value.z);
        }

        public static MnVector3 operator +(MnVector3 lhs, MnVector3 rhs)
        {
            lhs.x = lhs.x + rhs.x;
            lhs.y = lhs.y + rhs.y;
            lhs.z = lhs.z + rhs.z;
            // The result carries lhs's cached magnitude, which magnitude re-checks on next use.
            return lhs;
        }
        public static MnVector3 operator -(MnVector3 lhs, MnVector3 rhs)
        {
            lhs.x = lhs.x - rhs.x;
            lhs.y = lhs.y - rhs.y;
            lhs.z = lhs.z - rhs.z;
            return lhs;
        }
        public static MnVector3 operator *(MnVector3 lhs, MnDouble rhs)
        {
            lhs.x = lhs.x * rhs;
            lhs.y = lhs.y * rhs;
            lhs.z = lhs.z * rhs;
            return lhs;
        }
        public static MnVector3 operator *(MnDouble lhs, MnVector3 rhs)
        {
            rhs.x = rhs.x * lhs;
            rhs.y = rhs.y * lhs;
            rhs.z = rhs.z * lhs;
            return rhs;
        }
        public static MnVector3 operator /(MnVector3 lhs, MnDouble rhs)
        {
            lhs.x = lhs.x / rhs;
            lhs.y = lhs.y / rhs;
            lhs.z = lhs.z / rhs;
            return lhs;
        }

        public static bool operator ==(MnVector3 lhs, MnVector3 rhs)
        {
            // Each component is compared with tolerance, so (1,2,3) equals (1.000001,2,3).
            return lhs.x == rhs.x && lhs.y == rhs.y && lhs.z == rhs.z;
        }
        public static bool operator !=(MnVector3 lhs, MnVector3 rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            return obj is MnVector3 && this == (MnVector3)obj;
        }
        public override int GetHashCode()
        {
            return x.GetHashCode();
        }
        public override string ToString()
        {
            // Uses MnDouble's eight-decimal format, e.g. (1.00000000,0.00000000,0.00000000).
            return "(" + x + "," + y + "," + z + ")";
        }

        public MnVector3 Round(int digits = 2)
        {
            x.Round(digits);
            y.Round(digits);
            z.Round(digits);
            return this;
        }

        public void Normalize()
        {
            // Assigns to this, so calling it on a variable replaces that variable's value.
            this = normalized;
        }

        public static MnDouble Dot(MnVector3 lhs, MnVector3 rhs)
        {
            return lhs.x * rhs.x + lhs.y * rhs.y + lhs.z * rhs.z;
        }
        public static MnVector3 Cross(MnVector3 lhs, MnVector3 rhs)
        {
            // Standard cross product formula, e.g. Cross((1,0,0),(0,1,0)) is (0,0,1).
            return new MnVector3(
                lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.x * rhs.y - lhs.y * rhs.x);
        }
        public static MnDouble Distance(MnVector3 lhs, MnVector3 rhs)
        {
            var offset = lhs - rhs;
            return offset.magnitude;
        }
        public static MnDouble DistanceWithoutYAxis(MnVector3 lhs, MnVector3 rhs)
        {
            // Zeroes y on the parameter copies only, so (0,5,0) and (3,-2,4) give a distance of 5.
            lhs.y = 0;
            rhs.y = 0;
            return Distance(lhs, rhs);
        }
    }
}
