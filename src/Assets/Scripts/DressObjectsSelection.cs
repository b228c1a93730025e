/*
 * On click, shows the clothing item indexed by this object's name, hides the others in its group
 * and records the choice in GameManager.
 */
using UnityEngine;

public class DressObjectsSelection : MonoBehaviour
{
    int Id;
    public int Total;
    public bool isGshirt;
    public bool isHalfSleev;
    public bool isSkin;
    public bool isvest;
    public GameObject StarParticles;
    public GameObject PopUp;
    public GameObject[] AfterSelect;
    void Start()
    {

    }

    public void onObjectClick()
    {
        if (!PopUp.activeSelf)
        {
            // The name must be an integer, or int.Parse throws. It indexes AfterSelect, which
            // needs at least Total entries.
            Id = int.Parse(this.name);
            for (int i = 0; i < Total; i++)
            {
                // Indices 10 to 14 form one group and all others form a second. For example, "12"
                // with isSkin shows item 12 and hides 10, 11, 13 and 14, leaving every other item
                // as it was.
                if (i == Id)
                {
                    AfterSelect[i].gameObject.SetActive(true);
                }
                else if (isSkin)
                {
                    if (i > 9 && i < 15)
                        AfterSelect[i].gameObject.SetActive(false);
                }
                else if (i < 10 || i > 14)
                {
                    AfterSelect[i].gameObject.SetActive(false);
                }
            }
            StarParticles.SetActive(false);
            StarParticles.SetActive(true);
            if (isGshirt)
            {
                GameManager.Instance.isGolf = true;
            }
            if (isHalfSleev)
            {
                GameManager.Instance.isSleev = true;
            }
            if (isSkin)
            {
                GameManager.Instance.isSkin = true;
            }
            if (isvest)
            {
                GameManager.Instance.isVest = true;
            }
        }
    }

    void Update()
    {

    }
}
