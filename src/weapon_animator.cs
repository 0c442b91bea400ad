/*
 * Switches between the room screen and a weapon panel. Enable hides the scoreboard, timer, room
 * UI, shared room UI and button group, then sets the animator to show panel 1. Disable restores
 * all of these except the scoreboard and sets the back-button state. The arrow handlers swap
 * between two panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class weapon_animator : MonoBehaviour
{
	public GameObject uiroom;
	public GameObject skortablo;
	public GameObject timeskor;
	public GameObject btngurup;
	public Sprite LeftNormal;
	public Sprite RightNormal;
	public Sprite LeftNormalPause;
	public Sprite RightNormalPause;
	public GameObject WepponPannel1;
	public GameObject WepponPannel2;
	public Image wepponArroLeft;
	public Image wepponArroRight;
	private void Start()
	{
	}
	private void Update()
	{
	}
	public void DisableBoolAnimatorWepponPnalle1(Animator anim)
	{
		this.timeskor.active = true;
		this.uiroom.active = true;
		Scoreboard.odaui.active = true;
		this.btngurup.active = true;
		// The two bools are always set to opposite values, so only one state is true at a time.
		anim.SetBool("IsDisPannelWeppon1BackButton", true);
		anim.SetBool("IsDisPannelWeppon1", false);
	}
	public void EnableBoolAnimatorWepponPnalle1(Animator anim)
	{
		// The scoreboard is hidden here, but the disable method never shows it again.
		this.skortablo.active = false;
		this.timeskor.active = false;
		this.uiroom.active = false;
		Scoreboard.odaui.active = false;
		this.btngurup.active = false;
		anim.SetBool("IsDisPannelWeppon1BackButton", false);
		anim.SetBool("IsDisPannelWeppon1", true);
	}
	public void wepponPannelLeftArrowClcik()
	{
		this.WepponPannel1.SetActive(true);
		this.WepponPannel2.SetActive(false);
		// The Pause sprite marks the arrow of the panel now shown: left for panel 1 and right for
		// panel 2.
		this.wepponArroLeft.sprite = this.LeftNormalPause;
		this.wepponArroRight.sprite = this.RightNormal;
	}
	public void wepponPannelRightArrowClcik()
	{
		this.WepponPannel1.SetActive(false);
		this.WepponPannel2.SetActive(true);
		this.wepponArroLeft.sprite = this.LeftNormal;
		this.wepponArroRight.sprite = this.RightNormalPause;
	}
}
