// Stand-in of the Unity engine (UnityEngine): Camera, an orthographic camera over the whole screen (no rendering).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 1f;

        public int pixelHeight { get { return Screen.height; } }

        /// <summary>
        /// Always orthographic, ignoring the flag, rotation and viewport; Unity uses perspective
        /// when orthographic is false.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float k = pixelHeight / 2f / orthographicSize;
            return new Vector3((p.x - c.x) * k + Screen.width / 2f, (p.y - c.y) * k + pixelHeight / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float k = orthographicSize / (pixelHeight / 2f);
            return new Vector3((p.x - Screen.width / 2f) * k + c.x, (p.y - pixelHeight / 2f) * k + c.y, p.z + c.z);
        }
    }
}
