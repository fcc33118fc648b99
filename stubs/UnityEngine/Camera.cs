// Stand-in for the Unity engine (UnityEngine): Camera — holds its settings and does real perspective/orthographic projection from its transform and the Screen size; renders nothing.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.192156866f, 0.3019608f, 0.4745098f, 0.0196078438f);
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public bool useOcclusionCulling { get; set; } = true;

        /// <summary>Normalized viewport rectangle on the screen (0..1).</summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public bool isOrthoGraphic
        {
            get => orthographic;
            set => orthographic = value;
        }

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    var cam = (Camera)o;
                    if (cam.gameObject != null && cam.gameObject.tag == "MainCamera") return cam;
                }
                return null;
            }
        }

        private Rect PixelRect
        {
            get
            {
                Rect r = rect;
                float w = Screen.width, h = Screen.height;
                return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
            }
        }

        private float Aspect
        {
            get
            {
                Rect p = PixelRect;
                return p.height > 0f ? p.width / p.height : 1f;
            }
        }

        private Vector3 Position => transform != null ? transform.position : Vector3.zero;
        private Quaternion Rotation => transform != null ? transform.rotation : Quaternion.identity;

        /// <summary>Half-extents of the view at the given distance in front of the camera.</summary>
        private void HalfSize(float distance, out float halfW, out float halfH)
        {
            halfH = orthographic ? orthographicSize : distance * MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            halfW = halfH * Aspect;
        }

        /// <summary>World point to viewport (0..1 across the camera rect); z is the distance along the view direction.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(Rotation) * (position - Position);
            HalfSize(local.z, out float halfW, out float halfH);
            if (halfW == 0f || halfH == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3((local.x / halfW + 1f) * 0.5f, (local.y / halfH + 1f) * 0.5f, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            HalfSize(position.z, out float halfW, out float halfH);
            var local = new Vector3((position.x * 2f - 1f) * halfW, (position.y * 2f - 1f) * halfH, position.z);
            return Position + Rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            Rect p = PixelRect;
            return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 v = ScreenToViewport(position);
            Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            if (orthographic) return new Ray(near, Rotation * Vector3.forward);
            return new Ray(near, near - Position);
        }

        private Vector3 ScreenToViewport(Vector3 position)
        {
            Rect p = PixelRect;
            float vx = p.width != 0f ? (position.x - p.x) / p.width : 0f;
            float vy = p.height != 0f ? (position.y - p.y) / p.height : 0f;
            return new Vector3(vx, vy, position.z);
        }
    }
}
