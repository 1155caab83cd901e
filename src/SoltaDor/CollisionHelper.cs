using System;

namespace SoltaDor
{
    /// <summary>
    /// Shape tests on the ground plane (x, z); y is ignored unless a 3D test is asked for.
    /// Cylinders and spheres are circles of Radius; cubes are rectangles of Size.x by Size.z
    /// turned to the object's Forward. Touching counts as a hit.
    /// </summary>
    public static class CollisionHelper
    {
        /// <summary>
        /// Whether a and b overlap where they stand now.
        /// </summary>
        public static bool IsTwoWorldObjectCollide(WorldObject a, WorldObject b, bool is3D)
        {
            return IsTwoWorldObjectCollide(a, b, a.transform.Position, is3D, false);
        }

        /// <summary>
        /// Whether a, moved to aPos, overlaps b. is3D also asks the heights to overlap. With
        /// excludeTouch, shapes that only touch do not count, so a unit standing against another
        /// can still move along it.
        /// </summary>
        public static bool IsTwoWorldObjectCollide(WorldObject a, WorldObject b, MnVector3 aPos, bool is3D, bool excludeTouch)
        {
            if (a.CollisionType == ModelCollisionType.None || b.CollisionType == ModelCollisionType.None)
            {
                return false;
            }
            MnVector3 bPos = b.transform.Position;
            if (is3D)
            {
                double aBottom = aPos.y, aTop = aBottom + a.Height;
                double bBottom = bPos.y, bTop = bBottom + b.Height;
                if (aTop < bBottom || bTop < aBottom)
                {
                    return false;
                }
            }
            // Shrinking the shapes by a hair turns touching into not colliding.
            double shrink = excludeTouch ? MnDouble.margin * 10 : 0;
            bool aRect = a.CollisionType == ModelCollisionType.Cube;
            bool bRect = b.CollisionType == ModelCollisionType.Cube;
            if (aRect && bRect)
            {
                MnVector3 aSize = a.Size, bSize = b.Size;
                aSize.x -= shrink; aSize.z -= shrink;
                bSize.x -= shrink; bSize.z -= shrink;
                return IsTwoRectIntersect(aPos, a.transform.Forward, aSize, bPos, b.transform.Forward, bSize);
            }
            if (aRect)
            {
                return IsRectAndCircleIntersect(aPos, a.transform.Forward, a.Size.x, a.Size.z, bPos, b.Radius - shrink);
            }
            if (bRect)
            {
                return IsRectAndCircleIntersect(bPos, b.transform.Forward, b.Size.x, b.Size.z, aPos, a.Radius - shrink);
            }
            return IsTwoCircleIntersect(aPos, a.Radius - shrink, bPos, b.Radius);
        }

        public static bool IsTwoCircleIntersect(MnVector3 center1, MnDouble radius1, MnVector3 center2, MnDouble radius2)
        {
            double dx = center1.x - center2.x;
            double dz = center1.z - center2.z;
            double r = (double)radius1 + radius2;
            return dx * dx + dz * dz <= r * r;
        }

        /// <summary>
        /// Rectangle centred on rectCenter, width across and length along rectForward.
        /// </summary>
        public static bool IsRectAndCircleIntersect(MnVector3 rectCenter, MnVector3 rectForward, MnDouble width, MnDouble length,
            MnVector3 circleCenter, MnDouble radius)
        {
            double fx, fz;
            GroundDir(rectForward, out fx, out fz);
            double dx = circleCenter.x - rectCenter.x;
            double dz = circleCenter.z - rectCenter.z;
            // Local coordinates: along = forward axis, across = right axis (fz, -fx).
            double along = dx * fx + dz * fz;
            double across = dx * fz - dz * fx;
            double halfW = width * 0.5, halfL = length * 0.5;
            double nearAcross = Math.Max(-halfW, Math.Min(halfW, across));
            double nearAlong = Math.Max(-halfL, Math.Min(halfL, along));
            double ox = across - nearAcross, oz = along - nearAlong;
            return ox * ox + oz * oz <= (double)radius * radius;
        }

        /// <summary>
        /// Separating-axis test of two turned rectangles (size.x across, size.z along forward).
        /// </summary>
        public static bool IsTwoRectIntersect(MnVector3 center1, MnVector3 forward1, MnVector3 size1,
            MnVector3 center2, MnVector3 forward2, MnVector3 size2)
        {
            double f1x, f1z, f2x, f2z;
            GroundDir(forward1, out f1x, out f1z);
            GroundDir(forward2, out f2x, out f2z);
            double[][] axes =
            {
                new[] { f1x, f1z }, new[] { f1z, -f1x },
                new[] { f2x, f2z }, new[] { f2z, -f2x },
            };
            double dx = center2.x - center1.x;
            double dz = center2.z - center1.z;
            foreach (var axis in axes)
            {
                double dist = Math.Abs(dx * axis[0] + dz * axis[1]);
                double r1 = Extent(axis, f1x, f1z, size1.x * 0.5, size1.z * 0.5);
                double r2 = Extent(axis, f2x, f2z, size2.x * 0.5, size2.z * 0.5);
                if (dist > r1 + r2)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Circle against the ring between innerRadius and radius around center.
        /// </summary>
        public static bool IsRingAndCircleIntersect(MnVector3 center, MnDouble radius, MnDouble innerRadius,
            MnVector3 circleCenter, MnDouble circleRadius)
        {
            double dx = circleCenter.x - center.x;
            double dz = circleCenter.z - center.z;
            double dist = Math.Sqrt(dx * dx + dz * dz);
            if (dist > (double)radius + circleRadius)
            {
                return false;
            }
            // A circle lying wholly inside the hole is missed.
            return dist + circleRadius >= innerRadius;
        }

        /// <summary>
        /// Circle against the fan of the given opening angle (degrees, split evenly around dir),
        /// between innerRadius and radius.
        /// </summary>
        public static bool IsFanAndCircleIntersect(MnVector3 center, MnVector3 dir, MnDouble radius, MnDouble angle,
            MnDouble innerRadius, MnVector3 circleCenter, MnDouble circleRadius)
        {
            if (!IsRingAndCircleIntersect(center, radius, innerRadius, circleCenter, circleRadius))
            {
                return false;
            }
            double fx, fz;
            GroundDir(dir, out fx, out fz);
            double dx = circleCenter.x - center.x;
            double dz = circleCenter.z - center.z;
            double dist = Math.Sqrt(dx * dx + dz * dz);
            double half = (double)angle * 0.5 * Math.PI / 180.0;
            if (dist <= 1e-9)
            {
                return (double)innerRadius <= 0;
            }
            double cos = (dx * fx + dz * fz) / dist;
            if (Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos))) <= half)
            {
                return true;
            }
            // Outside the opening: the circle may still cross one of the two straight edges.
            double r = circleRadius;
            return SegmentDistance(dx, dz, fx, fz, half, innerRadius, radius) <= r
                || SegmentDistance(dx, dz, fx, fz, -half, innerRadius, radius) <= r;
        }

        /// <summary>
        /// Ground normal of obj's surface facing a mover at sourcePos heading along direction:
        /// for a circle it points from the centre to the mover, for a rectangle it is the face
        /// the mover is outside of.
        /// </summary>
        public static MnVector3 GetCollisionNormal(MnVector3 sourcePos, MnVector3 direction, WorldObject obj)
        {
            MnVector3 center = obj.transform.Position;
            double dx = sourcePos.x - center.x;
            double dz = sourcePos.z - center.z;
            MnVector3 normal;
            if (obj.CollisionType == ModelCollisionType.Cube)
            {
                double fx, fz;
                GroundDir(obj.transform.Forward, out fx, out fz);
                double along = dx * fx + dz * fz;
                double across = dx * fz - dz * fx;
                double halfW = obj.Size.x * 0.5, halfL = obj.Size.z * 0.5;
                // The face is the one the mover sticks out furthest past, relative to its size.
                double outAcross = halfW > 0 ? Math.Abs(across) / halfW : 0;
                double outAlong = halfL > 0 ? Math.Abs(along) / halfL : 0;
                if (outAlong >= outAcross)
                {
                    double s = along >= 0 ? 1 : -1;
                    normal = new MnVector3(fx * s, 0, fz * s);
                }
                else
                {
                    double s = across >= 0 ? 1 : -1;
                    normal = new MnVector3(fz * s, 0, -fx * s);
                }
            }
            else
            {
                normal = new MnVector3(dx, 0, dz);
                if ((double)normal.sqrMagnitude <= 1e-12)
                {
                    // Mover on the centre: push straight back against its heading.
                    normal = new MnVector3(-(double)direction.x, 0, -(double)direction.z);
                }
            }
            normal.Normalize();
            return normal;
        }

        private static void GroundDir(MnVector3 dir, out double x, out double z)
        {
            x = dir.x;
            z = dir.z;
            double len = Math.Sqrt(x * x + z * z);
            if (len <= 1e-12)
            {
                x = 0;
                z = 1;
                return;
            }
            x /= len;
            z /= len;
        }

        private static double Extent(double[] axis, double fx, double fz, double halfAcross, double halfAlong)
        {
            return Math.Abs(axis[0] * fx + axis[1] * fz) * halfAlong
                + Math.Abs(axis[0] * fz - axis[1] * fx) * halfAcross;
        }

        /// <summary>
        /// Distance from point (px, pz) to the fan edge turned by rad from (fx, fz), between
        /// the inner and outer radius.
        /// </summary>
        private static double SegmentDistance(double px, double pz, double fx, double fz, double rad, double inner, double outer)
        {
            double c = Math.Cos(rad), s = Math.Sin(rad);
            double ex = fx * c - fz * s;
            double ez = fx * s + fz * c;
            double t = Math.Max(inner, Math.Min(outer, px * ex + pz * ez));
            double ox = px - ex * t, oz = pz - ez * t;
            return Math.Sqrt(ox * ox + oz * oz);
        }
    }
}
