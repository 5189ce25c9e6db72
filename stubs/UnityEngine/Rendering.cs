// Stand-in for Unity's renderers, colliders, camera, canvas and text mesh (nothing is drawn).
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;
        [SerializeField] private int m_SortingOrder;

        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }

        public int sortingOrder
        {
            get => m_SortingOrder;
            set => m_SortingOrder = value;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Collider : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_Center;
        [SerializeField] private Vector3 m_Size = Vector3.one;

        public Vector3 center
        {
            get => m_Center;
            set => m_Center = value;
        }

        public Vector3 size
        {
            get => m_Size;
            set => m_Size = value;
        }
    }

    public class Camera : Behaviour
    {
        [SerializeField] private float m_OrthographicSize = 5f;

        public float orthographicSize
        {
            get => m_OrthographicSize;
            set => m_OrthographicSize = value;
        }

        /// <summary>
        /// The first enabled camera on an active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var camera in FindObjectsOfType<Camera>())
                {
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            // Divides by the fixed Screen size and ignores this camera's viewport rect, which
            // Unity uses, so results match Unity only for a full-screen camera.
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public class Canvas : Behaviour
    {
        [SerializeField] private float m_ReferencePixelsPerUnit = 100f;

        public float referencePixelsPerUnit
        {
            get => m_ReferencePixelsPerUnit;
            set => m_ReferencePixelsPerUnit = value;
        }

        /// <summary>
        /// Does nothing here; Unity rebuilds layout and meshes of canvases that need it.
        /// </summary>
        public static void ForceUpdateCanvases()
        {
        }
    }

    public class CanvasRenderer : Component
    {
        [SerializeField] private bool m_Cull;

        public bool cull
        {
            get => m_Cull;
            set => m_Cull = value;
        }
    }

    public class TextMesh : Component
    {
        [SerializeField] private string m_Text = "";

        public string text
        {
            get => m_Text;
            set => m_Text = value;
        }
    }

    public sealed class Gizmos
    {
        /// <summary>
        /// Both draw nothing, unlike Unity's gizmos.
        /// </summary>
        public static void DrawIcon(Vector3 center, string name, bool allowScaling)
        {
        }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
