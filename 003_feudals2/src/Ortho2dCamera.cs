/*
 * Forces the attached camera into orthographic mode and sizes it so one world unit spans zoom
 * screen pixels, either once on wake or every frame when autoSetUniform is set.
 */
using UnityEngine;
[ExecuteInEditMode]
class Ortho2dCamera : MonoBehaviour
{

    [SerializeField]
    private bool autoSetUniform;

    [SerializeField]
    private bool uniform=true;

    public float zoom = 1.0f;

    void Awake()
    {
        camera.orthographic = true;
        if (uniform)
        {
            SetUniform();
        }
    }

    void LateUpdate()
    {
        if (autoSetUniform && uniform)
        {
            SetUniform();
        }
    }

    void SetUniform()
    {
        // orthographicSize is half the visible height in world units: 600 pixels high at zoom 2
        // gives 300 * 0.5 = 150.
        float size = (camera.pixelHeight / 2f) * (1 / zoom);
        if (size != camera.orthographicSize)
        {
            camera.orthographicSize = size;
        }
    }
}
