/*
 * Loads the saved quality level, mouse sensitivity and player name from PlayerPrefs at start. It
 * applies them to Unity's quality settings, the shared GameSettings value and the options UI, then
 * keeps these in sync as the slider and dropdown change. Quality is written to PlayerPrefs on
 * every dropdown change, while sensitivity and name are written only when SaveChanges runs. The
 * slider shows twice the stored sensitivity, so a saved 1.5 appears as 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;
public class OptionsSettings : MonoBehaviour
{

    public Slider SliderSencetivity;
	public Dropdown DropDownQuality;

	public InputField iFieldPlayerName;

	public Text txtPlayerNameMainScreen;

	public Text secivity, txtmesaj;

	private float mouseSensitivity;
	private int selectedResolution, selectedQuality;
	/// <summary>
	/// Starts empty, so SetFullscreen calls SetResolution only if selectedResolution indexes into a
	/// filled array.
	/// </summary>
	private Resolution[] screenReolsutions = new Resolution [0];
	private string[] availableQualities = new string[0];
	private string qualityPrefsName = "Quality", mouseSensitivityPrefsName = "MouseSensitivity", playerNamePrefsName = "PlayerName";


	// Use this for initialization
	void Start ()
	{
		// Disabling the component stops its per-frame callbacks, but the rest of Start still runs.
		enabled = false;
		// The empty catch lets setup continue if filling the name field throws, for example when
		// the field is unassigned.
		try
		{
			iFieldPlayerName.text = PlayerPrefs.GetString (playerNamePrefsName, string.Empty);
		}
		catch (System.Exception)
		{
		}
		availableQualities = QualitySettings.names;
		// With no saved key, quality index 1 is used.
		selectedQuality = PlayerPrefs.HasKey (qualityPrefsName) ? PlayerPrefs.GetInt (qualityPrefsName): 1;
		QualitySettings.SetQualityLevel (selectedQuality);
		mouseSensitivity = PlayerPrefs.HasKey (mouseSensitivityPrefsName) ? PlayerPrefs.GetFloat (mouseSensitivityPrefsName) : 1.5f;

		GameSettings.mouseSensitivity = mouseSensitivity;
		secivity.text = "" + mouseSensitivity * 2;
		SliderSencetivity.value = mouseSensitivity * 2;

		SliderSencetivity.onValueChanged.AddListener (delegate {
			ValueChangeCheck ();
		});

		Debug.Log (mouseSensitivity + "heyooooooo" + selectedQuality);

		// Only levels 0 to 2 are mirrored into the dropdown; a saved level of 3 is applied but the
		// dropdown keeps its Inspector value.
		if (selectedQuality == 0) {
			DropDownQuality.value = 0;
		} else if (selectedQuality == 1) {
			DropDownQuality.value = 1;
		} else if (selectedQuality == 2) {
			DropDownQuality.value = 2;
		}

		DropDownQuality.onValueChanged.AddListener (delegate {
			myDropdownValueChangedHandler (DropDownQuality);
		});
	}

	public void ValueChangeCheck()
	{
		Debug.Log (SliderSencetivity.value);
		// GameSettings gets the stored scale, half the slider's value, as Start gives it.
		GameSettings.mouseSensitivity = SliderSencetivity.value/2;
		mouseSensitivity = SliderSencetivity.value/2;
		secivity.text = "" + SliderSencetivity.value;
	}

	private void myDropdownValueChangedHandler (Dropdown target)
	{
		// Resetting first means a dropdown value outside 0 to 2 saves 0 without changing the
		// actual quality level.
		selectedQuality = 0;
		if (target.value == 0) {
			QualitySettings.SetQualityLevel (0);
			selectedQuality = 0;

		} else if (target.value == 1) {
			selectedQuality = 1;
			QualitySettings.SetQualityLevel (1);
		} else if (target.value == 2) {
			selectedQuality = 2;
			QualitySettings.SetQualityLevel (2);
		}
		PlayerPrefs.SetInt (qualityPrefsName, selectedQuality);
	}

	public void SaveChanges ()
	{
		PlayerPrefs.SetInt (qualityPrefsName, selectedQuality);
		PlayerPrefs.SetFloat (mouseSensitivityPrefsName, mouseSensitivity);
		// An empty name blocks only the name update, since quality and sensitivity were already
		// saved above.
		if (iFieldPlayerName.text.Length > 0) {
			PlayerPrefs.SetString (playerNamePrefsName, iFieldPlayerName.text);
			PhotonNetwork.playerName = iFieldPlayerName.text;
			txtPlayerNameMainScreen.text = iFieldPlayerName.text;
			txtmesaj.text="Your change saved";
		} else {
			txtmesaj.text="User Name Not Be Null !!";
		}
	}

	public void SetFullscreen ()
	{
		if (selectedResolution >= 0 && selectedResolution < screenReolsutions.Length) {
			Screen.SetResolution (screenReolsutions [selectedResolution].width, screenReolsutions [selectedResolution].height, false);
		}
		// Flips the current mode whether or not a resolution was applied.
		Screen.fullScreen = !Screen.fullScreen;
	}

	/// <summary>
	/// These stay public but are hidden from the Inspector, so they are assigned from code.
	/// </summary>
	[HideInInspector]
	public ConnectMenu cm;
	[HideInInspector]
	public RoomController rc;

}
