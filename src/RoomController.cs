using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the joined room in a map: reads its game mode and spawns the local player at a spawn point
/// of the team picked.
/// </summary>
public class RoomController : MonoBehaviour
{
    public GameObject playerPrefab;
    [HideInInspector]
    public string currentGameMode;
    // ConnectMenu fills these from the map's _ReferencePoints/SpawnPoints once the level is loaded.
    [HideInInspector]
    public List<Transform> teamASpawnPoints = new List<Transform>();
    [HideInInspector]
    public List<Transform> teamBSpawnPoints = new List<Transform>();

    void Awake()
    {
        // ConnectMenu.OnJoinedRoom paused Photon's messages for the level load; the level is loaded now.
        PhotonNetwork.isMessageQueueRunning = true;
        currentGameMode = (string)PhotonNetwork.room.customProperties["GameMode"];

        takimsec teamSelect = FindObjectOfType<takimsec>();
        if (teamSelect != null)
        {
            teamSelect.rc = this;
        }
    }

    public void PrepareRespawn(int team, bool firstSpawn)
    {
        ExitGames.Client.Photon.Hashtable playerProperties = new ExitGames.Client.Photon.Hashtable() { { "Team", team } };
        PhotonNetwork.player.SetCustomProperties(playerProperties);

        List<Transform> spawnPoints = team == 1 ? teamASpawnPoints : teamBSpawnPoints;
        Transform spawn = spawnPoints[Random.Range(0, spawnPoints.Count)];
        PhotonNetwork.Instantiate(playerPrefab.name, spawn.position, spawn.rotation, 0);
    }
}
