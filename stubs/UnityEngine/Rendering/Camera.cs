// Stand-in for Unity's cameras and screen services (Camera, ScreenCapture, LayerMask): real projections, nothing rendered.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Projects between screen, viewport-free world points and rays as Unity does for its transform,
    /// projection and size; Render draws nothing.
    /// </summary>
    public sealed class Camera : Behaviour
    {
        [SerializeField] private Color m_BackGroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        [SerializeField] private bool m_Orthographic;
        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private float m_FieldOfView = 60f;
        [SerializeField] private float m_NearClipPlane = 0.3f;
        [SerializeField] private RenderTexture m_TargetTexture;

        /// <summary>The first enabled camera tagged "MainCamera" on an active object, or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera"))
                        return c;
                return null;
            }
        }

        public Color backgroundColor
        {
            get { return m_BackGroundColor; }
            set { m_BackGroundColor = value; }
        }

        public float orthographicSize
        {
            get { return m_OrthographicSize; }
            set { m_OrthographicSize = value; }
        }

        public RenderTexture targetTexture
        {
            get { return m_TargetTexture; }
            set { m_TargetTexture = value; }
        }

        public int pixelWidth
        {
            get { return m_TargetTexture != null ? m_TargetTexture.width : Screen.width; }
        }

        public int pixelHeight
        {
            get { return m_TargetTexture != null ? m_TargetTexture.height : Screen.height; }
        }

        public float aspect
        {
            get { return pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f; }
        }

        /// <summary>Draws the camera's view: nothing is drawn.</summary>
        public void Render()
        {
        }

        // Half the view's height at a distance in front of the camera.
        float HalfHeight(float distance)
        {
            return m_Orthographic ? m_OrthographicSize : distance * (float)Math.Tan(m_FieldOfView * 0.5 * Math.PI / 180.0);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfH = HalfHeight(position.z);
            float halfW = halfH * aspect;
            float nx = pixelWidth > 0 ? position.x / pixelWidth * 2f - 1f : 0f;
            float ny = pixelHeight > 0 ? position.y / pixelHeight * 2f - 1f : 0f;
            Vector3 local = new Vector3(nx * halfW, ny * halfH, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>The screen point (z: the distance in front of the camera) where a world point shows.</summary>
        internal Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfH = HalfHeight(local.z);
            float halfW = halfH * aspect;
            float x = halfW != 0f ? (local.x / halfW + 1f) * 0.5f * pixelWidth : 0f;
            float y = halfH != 0f ? (local.y / halfH + 1f) * 0.5f * pixelHeight : 0f;
            return new Vector3(x, y, local.z);
        }

        /// <summary>The ray from the near plane through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
            Vector3 direction = m_Orthographic ? transform.rotation * Vector3.forward : origin - transform.position;
            return new Ray(origin, direction);
        }
    }

    public static class ScreenCapture
    {
        /// <summary>The screen as a texture: the screen's size, blank pixels.</summary>
        public static Texture2D CaptureScreenshotAsTexture()
        {
            return CaptureScreenshotAsTexture(1);
        }

        public static Texture2D CaptureScreenshotAsTexture(int superSize)
        {
            int scale = Math.Max(1, superSize);
            return new Texture2D(Screen.width * scale, Screen.height * scale, TextureFormat.RGBA32, false);
        }
    }

    /// <summary>A set of layers as a bit mask; the names are Unity's built-in layers.</summary>
    public struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        /// <summary>The layer's index, or -1 for a name no layer has.</summary>
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
                return -1;
            return Array.IndexOf(s_Names, layerName);
        }
    }
}
