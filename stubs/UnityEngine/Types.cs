// Stands in for Unity's values, renderers, small services and the phone behind its Java bridge.
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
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

        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);

        public static Color operator /(Color c, float d) => new Color(c.r / d, c.g / d, c.b / d, c.a / d);

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 Lerp(Vector2 from, Vector2 to, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Vector2(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator *(float f, Vector3 v) => v * f;

        public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return from * (1 - t) + to * t;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => System.Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        /// <summary>
        /// The maximum is never returned here, while Unity's float Range can return it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public class AnimationCurve
    {
        float timeStart, valueStart, timeEnd, valueEnd;

        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
            => new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };

        // flat at both ends, held outside them
        public float Evaluate(float time)
        {
            float s = Mathf.Clamp((time - timeStart) / (timeEnd - timeStart), 0, 1);
            return valueStart + (valueEnd - valueStart) * s * s * (3 - 2 * s);
        }
    }

    public enum TextAnchor
    {
        MiddleCenter,
        MiddleRight
    }

    // a value, so each copy of a renderer has its own
    public struct Material
    {
        public string name;
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Skybox : Component
    {
        public Material material;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
    }

    public static class Application
    {
        /// <summary>
        /// Nothing here reads this value; in Unity it caps the frame rate.
        /// </summary>
        public static int targetFrameRate;

        // beside the built program, as in a player build
        public static string streamingAssetsPath => Path.Combine(System.AppContext.BaseDirectory, "StreamingAssets");
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class JsonUtility
    {
        /// <summary>
        /// This can read a top-level JSON array, which Unity's JsonUtility cannot.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    // The stand-in phone: each Java object leads on to the next, and the configuration's uiMode
    // tells night mode (0x20) or day (0x10) from NightMode
    public class AndroidJavaObject
    {
        public static bool NightMode;

        public T GetStatic<T>(string field) => Get<T>(field);
        public T Call<T>(string method) => Get<T>(method);
        public T Get<T>(string field) => (T)(field == "uiMode" ? NightMode ? 0x21 : 0x11 : (object)new AndroidJavaObject());
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored here; Unity looks up that Java class.
        /// </summary>
        public AndroidJavaClass(string className)
        {
        }
    }
}
