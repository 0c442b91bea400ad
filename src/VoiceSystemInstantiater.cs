using UnityEngine;

public class VoiceSystemInstantiater : MonoBehaviour {


	// Use this for initialization
	void Start () {
		// Each client spawns its own networked voice object; Photon loads the prefab by name from
		// Resources.
		PhotonNetwork.Instantiate ("VoiceChat", Vector3.zero, Quaternion.identity, 0);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
