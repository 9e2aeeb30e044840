// Stand-in for the ARKit plugin's matrix types and helpers (UnityEngine.XR.iOS): ARKit's right-handed poses to Unity's left-handed space.
using System;

namespace UnityEngine.XR.iOS
{
    public struct UnityARMatrix4x4
    {
        public Vector4 column0;
        public Vector4 column1;
        public Vector4 column2;
        public Vector4 column3;
    }

    public static class UnityARMatrixOps
    {
        public static Matrix4x4 GetMatrix(UnityARMatrix4x4 m) => new Matrix4x4
        {
            m00 = m.column0.x, m10 = m.column0.y, m20 = m.column0.z, m30 = m.column0.w,
            m01 = m.column1.x, m11 = m.column1.y, m21 = m.column1.z, m31 = m.column1.w,
            m02 = m.column2.x, m12 = m.column2.y, m22 = m.column2.z, m32 = m.column2.w,
            m03 = m.column3.x, m13 = m.column3.y, m23 = m.column3.z, m33 = m.column3.w
        };

        // The translation column with z negated.
        public static Vector3 GetPosition(Matrix4x4 matrix) => new Vector3(matrix.m03, matrix.m13, -matrix.m23);

        // The matrix rotation mirrored in z: (x, y, -z, -w).
        public static Quaternion GetRotation(Matrix4x4 m)
        {
            float w = MathF.Sqrt(MathF.Max(0f, 1f + m.m00 + m.m11 + m.m22)) / 2f;
            float x = MathF.Sqrt(MathF.Max(0f, 1f + m.m00 - m.m11 - m.m22)) / 2f;
            float y = MathF.Sqrt(MathF.Max(0f, 1f - m.m00 + m.m11 - m.m22)) / 2f;
            float z = MathF.Sqrt(MathF.Max(0f, 1f - m.m00 - m.m11 + m.m22)) / 2f;
            x *= Sign(m.m21 - m.m12);
            y *= Sign(m.m02 - m.m20);
            z *= Sign(m.m10 - m.m01);
            return new Quaternion(x, y, -z, -w);
        }

        // The other way, for the device stand-in: a Unity pose as an ARKit matrix.
        internal static Matrix4x4 FromUnity(Vector3 position, Quaternion rotation) =>
            Matrix4x4.TRS(new Vector3(position.x, position.y, -position.z), new Quaternion(rotation.x, rotation.y, -rotation.z, -rotation.w), Vector3.one);

        internal static UnityARMatrix4x4 ToARMatrix(Matrix4x4 m) => new UnityARMatrix4x4
        {
            column0 = new Vector4(m.m00, m.m10, m.m20, m.m30),
            column1 = new Vector4(m.m01, m.m11, m.m21, m.m31),
            column2 = new Vector4(m.m02, m.m12, m.m22, m.m32),
            column3 = new Vector4(m.m03, m.m13, m.m23, m.m33)
        };

        private static float Sign(float value) => value < 0f ? -1f : 1f;
    }
}
