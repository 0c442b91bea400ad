/*
 * Deals damage when this object's trigger touches a collider tagged Body, unless the stored view
 * setting is third person; that setting and the weapon index are read from PlayerPrefs only once,
 * in Start, so later changes to them are not seen.
 */
using UnityEngine;

public class molotovpatlat : MonoBehaviour
{

    int weaponIndex;
    bool myisThirdPerson;
    public RaycastHit hit;

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("isthirdperson", 0) == 1)
        {
            myisThirdPerson = true;
        }
        else
        {
            myisThirdPerson = false;
        }
        weaponIndex = PlayerPrefs.GetInt("weaponIndex", 0);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.CompareTag("Body") && !myisThirdPerson)
        {
            HitBox hitBox;
            if (hitBox = other.transform.GetComponent<HitBox>())
            {
                // Damage receives the weapon index, the struck body part and a fixed 0, together
                // with this object's current position.
                int[] source = new int[3]
                {
                    weaponIndex,
                    (int)hitBox.bodyPart,
                    0
                };
                hitBox.Damage(source, transform.position);
            }

        }
    }
}
