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
        // Signed around the view axis, so dragging the other way turns the object the other way.
        angleFromStart = Vector3.SignedAngle(startDragDir, currentDragDir, Vector3.forward);
        // Resets to the rotation at press time so the angle is applied once, not accumulated every
        // frame.
        transform.rotation = initialRotation;
        transform.Rotate(0, angleFromStart, 0);

    }

}
