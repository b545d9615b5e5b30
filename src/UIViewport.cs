using UnityEngine;

/// <summary>
/// Attaching this script to a camera object lets you specify a replicated secondary camera to display
/// that camera's content at the specified point on-screen. An example usage of this would be to render
/// the game's background using this script, allowing minimal work to replicate its Z position, rotation,
/// and projection mode. The added bonus of this script is being able to replicate itself and the camera
/// it's "viewing" into a different part of the level to create more imaginative effects, such as a
/// live "mini map" of sorts.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
    /// <summary>
    /// Camera to replicate. Leave this field blank in order to manually control the camera's viewing position.
    /// </summary>

    public Camera sourceCamera;

    /// <summary>
    /// Optional top-left point on the screen. If specified, the camera will be controlled by the area set
    /// by the transforms of the points, creating the effect of a scrollable viewing area.
    /// </summary>

    public Transform topLeft;

    /// <summary>
    /// Optional bottom-right point on the screen. If specified, the camera will be controlled by the area set
    /// by the transforms of the points, creating the effect of a scrollable viewing area.
    /// </summary>

    public Transform bottomRight;

    /// <summary>
    /// Since orthographic mode adjust's the camera's size by units, rather than percentage of screen, this value scales the camera's size.
    /// </summary>

    public float fullSize = 1f;

    Camera mCam;

    void Start ()
    {
        mCam = camera;
        // With no source camera set, the main camera supplies the screen positions of both points.
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    void LateUpdate ()
    {
        // Without both points the rect and size are left alone, so the camera can be placed by
        // hand.
        if (topLeft != null && bottomRight != null)
        {
            Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // Viewport rects are normalized with a bottom-left origin, so y and height come from
            // the bottom-right point. Example: on an 800x600 screen, tl (100,500) and br (300,200)
            // give (0.125, 0.333, 0.25, 0.5).
            Rect rect = new Rect(
                tl.x / Screen.width,
                br.y / Screen.height,
                (br.x - tl.x) / Screen.width,
                (tl.y - br.y) / Screen.height);

            // The orthographic size follows the viewport height, so fullSize 1 with height 0.5
            // gives size 0.5.
            float size = fullSize * rect.height;

            if (rect != mCam.rect) mCam.rect = rect;
            if (mCam.orthographicSize != size) mCam.orthographicSize = size;
        }
    }
}
