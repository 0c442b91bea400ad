using UnityEngine;

public class VoiceSystemInstantiater : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Each client spawns its own networked voice object; Photon loads the prefab by name from
		// Resources.
		PhotonNetwork.Instantiate ("VoiceChat", new Vector3 (0f, 0f, 0f), Quaternion.identity, 0);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
