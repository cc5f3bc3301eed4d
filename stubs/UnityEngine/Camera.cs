// Stand-in for UnityEngine.Camera (the engine is not here): an orthographic camera mapping world units
// to screen pixels about the screen's centre.
namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        private static Camera _main;

        public float orthographicSize = 5f;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                if (_main != null && _main.isActiveAndEnabled) return _main;
                _main = null;
                foreach (GameObject go in PlayerLoop.s_GameObjects)
                {
                    if (!go.CompareTag("MainCamera")) continue;
                    var camera = go.GetComponent<Camera>();
                    if (camera != null && camera.isActiveAndEnabled) return _main = camera;
                }
                return null;
            }
        }

        private float PixelsPerUnit => Screen.height / (2f * orthographicSize);

        /// <summary>
        /// The camera's rotation is ignored here, while Unity projects through its full view.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = position - transform.position;
            return new Vector3(Screen.width / 2f + p.x * PixelsPerUnit, Screen.height / 2f + p.y * PixelsPerUnit, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, position.z);
        }

        /// <summary>
        /// The ray always points along world z here, whatever the camera's rotation.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(position);
            origin.z = transform.position.z;
            return new Ray(origin, Vector3.forward);
        }
    }
}
