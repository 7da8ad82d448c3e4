using UnityEngine;

namespace MatrixMath
{
    /// <summary>
    /// Rotations, by angles in degrees, and translations as matrices that multiply a point on
    /// their right, as Unity's do: the translation is column 3, and RotationY(90) turns z into x.
    /// </summary>
    public static class MatrixOperation
    {
        public static Matrix4x4 RotationX(float angle)
        {
            return Rotation(angle, 1, 2);
        }

        public static Matrix4x4 RotationY(float angle)
        {
            return Rotation(angle, 2, 0);
        }

        public static Matrix4x4 RotationZ(float angle)
        {
            return Rotation(angle, 0, 1);
        }

        public static Matrix4x4 Translation(Vector3 v)
        {
            Matrix4x4 m = Matrix4x4.identity;
            m[0, 3] = v.x;
            m[1, 3] = v.y;
            m[2, 3] = v.z;
            return m;
        }

        // A turn in the plane of axes a and b that takes a toward b.
        private static Matrix4x4 Rotation(float angle, int a, int b)
        {
            float rad = angle * Mathf.Deg2Rad;
            Matrix4x4 m = Matrix4x4.identity;
            m[a, a] = Mathf.Cos(rad);
            m[a, b] = -Mathf.Sin(rad);
            m[b, a] = Mathf.Sin(rad);
            m[b, b] = Mathf.Cos(rad);
            return m;
        }
    }
}
