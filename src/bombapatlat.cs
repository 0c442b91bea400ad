/*
 * Deals weapon damage to a HitBox when this object's trigger touches a Body-tagged collider,
 * unless third-person mode is saved in PlayerPrefs.
 */
using UnityEngine;

public class bombapatlat : MonoBehaviour {

    int weaponIndex;
    bool myisThirdPerson;
    [HideInInspector]
    public PlayerWeapons playerWeapons;
    public RaycastHit hit;

    void Start () {

		if(PlayerPrefs.GetInt("isthirdperson",0)==1)
        {
            myisThirdPerson = true;
        }
        else
        {
            myisThirdPerson = false;
        }

        weaponIndex = PlayerPrefs.GetInt("weaponIndex", 0);

    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.transform.CompareTag("Body") && myisThirdPerson == false)
        {
            HitBox hitBox;
            if((hitBox = other.transform.GetComponent<HitBox>()) != null)
            {
                // The damage payload is the weapon index, the body part hit and 0, with this
                // object's position as the hit point.
                hitBox.Damage(new int[3] { weaponIndex, (int)hitBox.bodyPart,0}, transform.position);
            }
        }
    }

}
