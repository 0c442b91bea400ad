/*
 * Push-to-talk voice chat over Photon. On the owning client, a held scene button records up to
 * maxSeconds of microphone audio at no more than 8000 Hz. StopRecording trims the samples to the
 * time actually held, and AddSpeech sends them through the SV RPC to the other players. Their copy
 * of this object rebuilds the audio as a clip and plays it once. ChatiKapat mutes or unmutes every
 * VoiceChat-tagged audio source.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events; // Required when using UnityEvents
using UnityEngine.EventSystems; // Required when using Event data.
public class VoiceChatSender : MonoBehaviour
{
	private bool pressed;


	public Image recButton;

	/// <summary>
	/// One captured message: interleaved samples plus the channel count and rate needed to rebuild
	/// a clip.
	/// </summary>
	private struct Speech
	{
		public int channels;
		public int frequency;
		public float[] data;
	}
	public AudioSource a_Source;
	public bool isRecorded;
	public Button kapaAc;
	public bool chatKapa;
	public GameObject tikImage;
	public GameObject[] sesler;
	public GameObject recText;
	public AudioClip walkieTalkieBeep;
	List<Speech> speechs = new List<Speech>();
	bool micConnected = false;
	int minFreq;
	int maxFreq;
	public float maxRecordTime = 3;
	bool recording = false;
	float recordStarted = 0;
	int maxSeconds = 3;
	public Button walkieTalkieButton;
	AudioClip walkieClip;
	string deviceName;

	/// <summary>
	/// Bu fonksiyon kaydedilen sesi diğer oyunculara yollar
	/// </summary>
	public void AddSpeech(int channels, int frequency, float[] data)
	{
		Speech speech = new Speech();
		speech.channels = channels;
		speech.frequency = frequency;
		speech.data = data;
		speechs.Add (speech);
		if (speech.data.Length > 0) {
			// Length, channels and rate go ahead of the samples so SV can rebuild the clip, and
			// the two bools arrive as is2d true and isStream false. An empty recording is stored
			// but not sent.
			GetComponent<PhotonView> ().RPC ("SV", PhotonTargets.Others, speech.data.Length, speech.channels, speech.frequency, true, false, speech.data,PhotonNetwork.player.name);
			PhotonNetwork.SendOutgoingCommands ();
		}
	}
	public void ChatiKapat(){
		// Each call flips the state, so the button works as a mute toggle, and Update reads
		// chatKapa to show tikImage.
		pressed = !pressed;
		if (pressed == true) {
			chatKapa = true;
		} else {
			chatKapa = false;
		}
		if (GetComponent<PhotonView> ().isMine) {
			if (chatKapa) {
				sesler = GameObject.FindGameObjectsWithTag ("VoiceChat");
				foreach (GameObject c in sesler) {
					c.GetComponent<AudioSource> ().mute = true;
				}
			} else {
				sesler = GameObject.FindGameObjectsWithTag ("VoiceChat");
				foreach (GameObject c in sesler) {
					c.GetComponent<AudioSource> ().mute = false;
				}
			}
		}
	}
	public void SesCal(){
		walkieTalkieButton.GetComponent<AudioSource> ().Play();

	}
	public void Start(){
		// Only the local player's voice object wires up the UI; copies owned by others only play
		// what arrives through SV.
		if (GetComponent<PhotonView> ().isMine) {
			recText = GameObject.Find ("RecText");
			walkieTalkieButton = GameObject.Find ("WalkieTalkieButton").GetComponent<Button> ();
			recButton = GameObject.Find ("RecButton").GetComponent<Image> ();
			kapaAc = GameObject.Find ("KapaAc").GetComponent<Button> ();
			tikImage = GameObject.Find ("TikImage");
			// Pointer down starts and pointer up stops recording, which gives hold-to-talk. The
			// button must already carry an EventTrigger component.
			var trigger = walkieTalkieButton.GetComponent<EventTrigger> ();
			var entry = new EventTrigger.Entry ();
			entry.eventID = EventTriggerType.PointerDown;
			entry.callback.AddListener ((eventData) => {
				StartRecording ();
			});
			trigger.triggers.Add (entry);
			var entry1 = new EventTrigger.Entry ();
			entry1.eventID = EventTriggerType.PointerUp;
			entry1.callback.AddListener ((eventdata) => {
				StopRecording();
			});
			trigger.triggers.Add (entry1);

			kapaAc.onClick.AddListener(() => {ChatiKapat();});
			a_Source = GetComponent<AudioSource> ();
		}
	}
	/// <summary>
	/// Kaydı Başlatan fonksiyon
	/// </summary>
	public void StartRecording(){
		if (GetComponent<PhotonView> ().isMine && !micConnected && Microphone.devices.Length>0) {
			micConnected = true;
			deviceName = null;
			// If both caps are zero, the rate becomes 8000. Any higher maximum is clamped to 8000,
			// so a device reporting 44100 records at 8000.
			Microphone.GetDeviceCaps (null, out minFreq, out maxFreq);
			if (minFreq == 0 && maxFreq == 0){
				maxFreq = 8000;
			}
			maxFreq = Mathf.Min (8000, maxFreq);
		}
		if (!recording && micConnected) {
			recText.GetComponent<CanvasGroup>().alpha = 1;
			walkieTalkieButton .GetComponent<Image>().color=Color.red;
			AudioListener.pause = true;
			recording = true;
			recordStarted = Time.time;
			// The clip does not loop and is maxSeconds long, so capture ends on its own if the
			// button is held longer.
			walkieClip = Microphone.Start (deviceName, false, maxSeconds, maxFreq);
			isRecorded = true;
			AudioListener.volume=0.4f;
		}
	}
	/// <summary>
	/// Kaydı bitiren fonksiyon
	/// </summary>
	public void StopRecording(){
		if (micConnected && recording) {
			isRecorded = false;
			maxRecordTime = maxSeconds;
			recText.GetComponent<CanvasGroup>().alpha = 0;
			walkieTalkieButton .GetComponent<Image>().color=Color.white;
			print("EndRecord");

			SesCal ();

			recording = false;
			Microphone.End (null);
			float lengthSec = walkieClip.length;
			float lengthSamples = walkieClip.samples;
			// This gives samples per second; a 3 second clip at 8000 Hz holds 24000 samples, so
			// the factor is 8000, and holding for 1.5 seconds copies 12000 samples.
			float lengthFactor = lengthSamples / lengthSec;
			// The held time runs from recordStarted and is capped at maxSeconds, so the buffer
			// asks for no more samples than the clip holds.
			float length = Mathf.Min (maxSeconds, Time.time - recordStarted);
			float[] data = new float[(int)(lengthFactor * length)];
			walkieClip.GetData (data, 0);
			AddSpeech (walkieClip.channels, walkieClip.frequency, data);
			Destroy (walkieClip);
			walkieClip = null;
			AudioListener.pause = false;
			AudioListener.volume=1;

		}
	}
	/// <summary>
	/// Diğer oyunculardan gelen sesi birleştirip dinleten fonksiyon
	/// </summary>
	[PunRPC]
	public void SV(int length, int channel, int frequency, bool is2d, bool isStream, float[] nsData,string whoTalk){
		if (nsData == null || channel <= 0 || frequency <= 0) {
			return;
		}
		print ("Length: " + length + " Channel: " + channel + " Frequency: " + frequency + " Is 2d?: " + is2d + " nsData: " + nsData.Length);
		// This caps the frame count at what the sample array can fill; with 2 channels and 12000
		// samples, a claimed length of 12000 becomes 6000.
		length = Mathf.Min (length, nsData.Length / channel);
		if (length > 0) {
			AudioClip sv = AudioClip.Create ("WalkieTalkie", length, channel, frequency, is2d, isStream);
			sv.SetData (nsData, 0);
			// Only copies not owned by the local player play the clip, and priority 1 places this
			// source near the top of Unity's ordering.
			if (!GetComponent<PhotonView> ().isMine) {

				GetComponent<AudioSource>().clip = sv;
				GetComponent<AudioSource> ().PlayOneShot (sv);
				GetComponent<AudioSource> ().priority = 1;
			}
			// Each message gets its own clip; it goes once it has played out.
			Destroy (sv, sv.length);
		}
	}
	/// <summary>
	/// Kayıt süresini takip eder ve sessize alma simgesini günceller
	/// </summary>
	public void Update(){
		if (isRecorded == true) {
			maxRecordTime -= Time.deltaTime;
			// When the countdown runs out, the recording stops just as if the button had been
			// released, and the timer is reset for the next one.
			if (maxRecordTime <= 0.0000f) {
				StopRecording ();
				maxRecordTime = maxSeconds;
			}
		}
		if (GetComponent<PhotonView> ().isMine) {
			if (chatKapa) {
				tikImage.GetComponent<CanvasGroup> ().alpha = 1;
			} else {
				tikImage.GetComponent<CanvasGroup> ().alpha = 0;
			}
		}
	}





}
