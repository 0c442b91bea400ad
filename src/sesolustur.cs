using UnityEngine;
using Photon;
using ExitGames.Client.Photon;

/// <summary>
/// All behaviour comes from OnJoinedInstantiate; these empty methods add nothing.
/// </summary>
public class sesolustur : OnJoinedInstantiate
{

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
