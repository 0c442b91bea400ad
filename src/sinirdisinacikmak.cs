/*
 * Destroys its own GameObject as soon as any collider enters its trigger.
 */
using UnityEngine;

public class sinirdisinacikmak : MonoBehaviour
{
    public RaycastHit hit;

    void OnTriggerEnter(Collider other)
    {
        Destroy(gameObject);
    }
}
