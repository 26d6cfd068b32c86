// Stand-in for Unity's value types, assets, renderers and static services (Time, Random,
// PlayerPrefs, Debug, Application): only the members the game's scripts call. No rendering, no
// physics.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>Moves current towards target by at most maxDistanceDelta.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            float distance = (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0f) return target;
            float f = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f); }
        }

        public static Color gray
        {
            get { return new Color(0.5f, 0.5f, 0.5f); }
        }
    }

    public class Sprite : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class AssetBundleManifest : Object
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor;
    }

    public class LineRenderer : Renderer
    {
        public float startWidth;
        public float endWidth;
        readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            // Returns any Camera that FindObjectOfType gives; Unity returns the first enabled
            // camera tagged MainCamera.
            get { return Object.FindObjectOfType<Camera>(); }
        }
    }

    public class HingeJoint2D : Behaviour
    {
        public bool useMotor = true;
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        /// <summary>Set by the host when it delivers a collision.</summary>
        public GameObject gameObject;
    }

    public static class Time
    {
        /// <summary>
        /// A settable field that the host sets. In Unity, deltaTime is read-only and updated by the
        /// engine each frame.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values last only for the process; Unity writes PlayerPrefs to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output, which GameTest redirects and reads; Unity writes to its
            // own console and log.
            System.Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            System.Console.WriteLine("Error: " + message);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            // Always LinuxPlayer here; Unity reports the platform actually running.
            get { return RuntimePlatform.LinuxPlayer; }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class ExecuteInEditMode : System.Attribute
    {
    }

    public static class GUILayout
    {
        /// <summary>There is no GUI input here, so the button is never pressed.</summary>
        public static bool Button(string text)
        {
            return false;
        }
    }
}
