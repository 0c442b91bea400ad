using UnityEngine;

/// <summary>
/// The player's weapons; bombapatlat keeps a reference to it.
/// </summary>
public class PlayerWeapons : MonoBehaviour
{
}
