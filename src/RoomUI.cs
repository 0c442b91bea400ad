using UnityEngine;

/// <summary>
/// The match's room UI beside the RoomController; takimsec enables it once a team is picked.
/// </summary>
public class RoomUI : MonoBehaviour
{
}
