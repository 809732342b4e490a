// Stand-in for the Unity engine, which isn't rebuilt: the built-in components that the scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5F;

        /// <summary>
        /// The enabled Camera of the active object tagged MainCamera.
        /// </summary>
        public static Camera main {
            get {
                GameObject o = GameObject.FindWithTag("MainCamera");
                Camera c = o == null ? null : o.GetComponent<Camera>();
                return c != null && c.enabled ? c : null;
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class Renderer : Component
    {
        public int sortingLayerID;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color(1F, 1F, 1F, 1F);
        public Sprite sprite;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void  SetBool (string name, bool value) {
            bools[name] = value;
        }

        public bool GetBool (string name) {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class Collider2D : Behaviour
    {
    }
}
