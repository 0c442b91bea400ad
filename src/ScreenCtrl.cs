using UnityEngine;

/// <summary>
/// Scales GUI drawn for the reference resolution to the screen's.
/// </summary>
public class ScreenCtrl : MonoBehaviour
{
    public static ScreenCtrl instance;
    public float referenceWidth = 1280f;
    public float referenceHeight = 720f;

    void Awake()
    {
        instance = this;
    }

    public Matrix4x4 matrix
    {
        get { return Matrix4x4.Scale(new Vector3(Screen.width / referenceWidth, Screen.height / referenceHeight, 1f)); }
    }

    /// <summary>
    /// A rect placed from the top-left corner, in reference-resolution units; matrix scales it.
    /// </summary>
    public Rect ScaledRectTopLeft(float x, float y, float width, float height)
    {
        return new Rect(x, y, width, height);
    }
}
