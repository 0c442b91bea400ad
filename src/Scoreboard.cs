using UnityEngine;

/// <summary>
/// The match's scoreboard canvas, the room UI that weapon_animator hides while the weapon panel is
/// open and takimsec shows once a team is picked.
/// </summary>
public class Scoreboard : MonoBehaviour
{
    public static GameObject odaui;

    void Awake()
    {
        odaui = gameObject;
        takimsec.canvaas = gameObject;
    }
}
