using UnityEngine;

/// <summary>
/// Marks a ladder; ConnectMenu adds it to each ladder of a map.
/// </summary>
public class LadderScript : MonoBehaviour
{
}
