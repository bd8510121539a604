// A stand-in for the Unity engine: the value types and math that the scripts call.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3 normalized
        {
            get
            {
                float length = MathF.Sqrt(x * x + y * y + z * z);
                return length > 0 ? this * (1 / length) : new Vector3();
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static readonly Color red = new Color(1, 0, 0);
        public static readonly Color green = new Color(0, 1, 0);
        public static readonly Color gray = new Color(0.5f, 0.5f, 0.5f);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            // In this stub % keeps the sign of a negative t, so the result can fall outside 0 to
            // length, unlike Unity, which wraps t with Repeat first.
            t = t % (length * 2);
            return length - Math.Abs(t - length);
        }

        public static float Sqrt(float f)
        {
            return MathF.Sqrt(f);
        }
    }
}
