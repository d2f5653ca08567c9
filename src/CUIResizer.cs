/*
 * Sets the child UI camera's orthographic size from the screen's height-to-width ratio when the
 * object wakes.
 */
using UnityEngine;

public class CUIResizer : MonoBehaviour
{
    private void Awake()
    {
        resize(GetComponentInChildren<Camera>());
    }

    public void resize(Camera ui_camera)
    {
        ui_camera.orthographicSize = get_resize_ratio();
    }

    public float get_3dcamera_ratio()
    {
        float height_ratio = (float)Screen.height / Screen.width;
        float height_pixel = 33.75f;

        // For 1080x1920, 1.778 × 33.75 = 60; taller screens are capped at 67.
        return Mathf.Clamp(height_ratio * height_pixel, 60, 67);
    }

    public float get_resize_ratio()
    {
        float ratio = 1.0f;
        float ReferenceRatio = 16.0f / 9.0f;
        float device_ratio = (float)Screen.height / Screen.width;
        Debug.LogFormat("width {0}, height {1}, ratio {2}", Screen.width, Screen.height, device_ratio);

        // Only screens taller than 16:9 grow the size, e.g. 1080x2340 gives 2.167 / 1.778 ≈ 1.22;
        // others keep 1.
        if (ReferenceRatio < device_ratio)
        {
            ratio = device_ratio / ReferenceRatio;
        }
        return ratio;
    }
}
