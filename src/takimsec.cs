/*
 * Lets the player pick a team in team deathmatch. Start hides the timer/score object and wires the
 * two buttons only when the room controller's mode is exactly "TDM". Each click enables RoomUI,
 * prepares a respawn on team 1 or 2, then hides the picker and shows the timer, room UI and
 * canvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class takimsec : MonoBehaviour
{
	public static GameObject canvaas;
	[HideInInspector]
	public RoomController rc;
	public Button btna;
	public Button btnb;
	public GameObject timeskor;
	public GameObject takim_sec;
	private GameObject uiroom;
	private void Start()
	{
		// Cached once, so the object named "roomui" must exist when Start runs.
		this.uiroom = GameObject.Find("roomui");
		base.enabled = true;
		this.timeskor.active = false;
		if (this.rc.currentGameMode == "TDM")
		{
			this.btna.onClick.AddListener(this.TaskOnClickA);
			this.btnb.onClick.AddListener(this.TaskOnClickB);
		}
	}
	private void TaskOnClickA()
	{
		this.rc.GetComponent<RoomUI>().enabled = true;
		this.rc.PrepareRespawn(1, true);
		this.timeskor.active = true;
		this.takim_sec.active = false;
		this.uiroom.active = true;
		takimsec.canvaas.active = true;
	}
	private void TaskOnClickB()
	{
		this.rc.GetComponent<RoomUI>().enabled = true;
		this.rc.PrepareRespawn(2, true);
		this.timeskor.active = true;
		this.takim_sec.active = false;
		this.uiroom.active = true;
		takimsec.canvaas.active = true;
	}
}
