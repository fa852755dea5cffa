// Stand-in for the Unity engine's value types, assets, camera, sound and Android bridge, headless.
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

        public static Vector3 one
        {
            get { return new Vector3(1f, 1f, 1f); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    /// <summary>
    /// Rotations are kept by nobody: nothing is drawn.
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            // The angles are ignored and identity is returned, whereas Unity builds the rotation.
            return new Quaternion();
        }
    }

    public struct Color
    {
        public static Color clear
        {
            get { return new Color(); }
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// There is no sound device: the clip's name is printed.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Debug.Log("[sound] " + clip.name);
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Returns the first Camera on any active object, whereas Unity returns the first
            // enabled camera tagged MainCamera.
            get { return Object.FindObjectOfType<Camera>(); }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// There is no Android here; these only let the Android branch compile.
    /// </summary>
    public class AndroidJavaObject
    {
        public T GetStatic<T>(string fieldName)
        {
            throw new System.NotSupportedException("no Android runtime");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            throw new System.NotSupportedException("no Android runtime");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class HorizontalLayoutGroup : Behaviour
    {
    }
}
