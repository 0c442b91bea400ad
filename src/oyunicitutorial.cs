/*
 * Shows the move and rotate tutorial overlays until the player taps them away. Either button sets
 * the shared mrtutir flag to 1, so the overlay not yet tapped stays up only for this session, and
 * from the next Start on both are hidden and no listeners are added.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class oyunicitutorial : MonoBehaviour
{
    public Button btnmove;
    public Button btnrotate;

    public GameObject move;
    public GameObject rotate;

    public GameObject canvasmoverotate;

    void Start()
    {
        if (PlayerPrefs.GetInt("mrtutir", 0) == 0)
        {
            move.SetActive(true);
            rotate.SetActive(true);

            btnmove.onClick.AddListener(TaskOnClickA);

            btnrotate.onClick.AddListener(TaskOnClickB);
        }
        else
        {
            move.SetActive(false);
            rotate.SetActive(false);
        }
    }

    void TaskOnClickA()
    {
        PlayerPrefs.SetInt("mrtutir", 1);
        move.SetActive(false);
    }

     void TaskOnClickB()
    {
        PlayerPrefs.SetInt("mrtutir", 1);
        rotate.SetActive(false);
    }


}
