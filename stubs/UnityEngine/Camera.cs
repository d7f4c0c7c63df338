// Stand-in for the Unity engine (UnityEngine): an orthographic Camera with exact screen/world/viewport mappings.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public bool isOrthoGraphic
        {
            get { return orthographic; }
            set { orthographic = value; }
        }

        // The enabled, active camera whose GameObject is tagged "MainCamera" (first made wins).
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.LiveObjects())
                {
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera cam = go.GetComponent<Camera>();
                        if (cam != null && cam.enabled)
                        {
                            return cam;
                        }
                    }
                }
                return null;
            }
        }

        float HalfHeight { get { return orthographicSize; } }
        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        // Screen pixel (origin bottom-left, z = distance in front of the camera) to world point.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            // Every mapping uses the orthographic formula even when orthographic is false, where
            // Unity would project in perspective, and the viewport is always the whole screen.
            Vector3 local = new Vector3((p.x * 2f - 1f) * HalfWidth, (p.y * 2f - 1f) * HalfHeight, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 world)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            return new Vector3((local.x / HalfWidth + 1f) * 0.5f, (local.y / HalfHeight + 1f) * 0.5f, local.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 v = WorldToViewportPoint(world);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }
}
