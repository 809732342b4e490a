// Stand-in for the Unity engine, which isn't rebuilt: vectors, turns, colours and Mathf.
using System;

namespace UnityEngine
{
    [System.Serializable]
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3 (float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>
    /// A turn, kept as its Euler angles in degrees (from 0 to 360): turns about one axis are all
    /// that the scripts make.
    /// </summary>
    [System.Serializable]
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }

    public static class Mathf
    {
        public static float Lerp (float a, float b, float t) {
            return a + (b - a) * Math.Clamp(t, 0F, 1F);
        }
    }

    /// <summary>
    /// A colour with components from 0 to 1.
    /// </summary>
    [System.Serializable]
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color (float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color32 (Color c) {
            return new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
        }

        private static byte Byte (float v) {
            return (byte) MathF.Round(Math.Clamp(v, 0F, 1F) * 255F);
        }
    }

    /// <summary>
    /// A colour with components from 0 to 255.
    /// </summary>
    [System.Serializable]
    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32 (byte r, byte g, byte b, byte a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color (Color32 c) {
            return new Color(c.r / 255F, c.g / 255F, c.b / 255F, c.a / 255F);
        }
    }
}
