using UnityEngine;

/// <summary>
/// Turns the object around its Y axis by the angle between where the drag started and where the
/// pointer is now.
/// </summary>
public class ObjeDondurme : MonoBehaviour {

    Vector3 startDragDir;
    Vector3 currentDragDir;
    Quaternion initialRotation;

    float angleFromStart;

    void OnMouseDown() {

        startDragDir = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        initialRotation = transform.rotation;
    }

    void OnMouseDrag() {

        currentDragDir = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        // Vector3.Angle is unsigned (0 to 180), so dragging either way turns the same direction.
        angleFromStart = Vector3.Angle(startDragDir, currentDragDir);
        // Resets to the rotation at press time so the angle is applied once, not accumulated every
        // frame.
        transform.rotation = initialRotation;
        transform.Rotate(0, angleFromStart, 0);

    }

}
