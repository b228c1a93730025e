/*
 * Lets the player drag a shower head over soap bubbles to rinse them away and fill a progress bar.
 * Picking it up shows ShowerAfterPick, and it is that object's box collider, not this one's, that
 * is tested against each child of SoapEffect every drag frame. Bubbles shrink while touched and
 * are switched off once small. When enough are gone, onComplete sets isDone and sends the shower
 * home, and 0.3 s later onDone resets the bar, shows Dryer and destroys this object.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragShower : MonoBehaviour
{
    public GameObject SoapEffect;
    public GameObject ShowerAfterPick;
    public GameObject Drops;
    public GameObject Pointer;
    public GameObject Dryer;
    public GameObject ToolParticle;
    public GameObject ProgressBar;
    Vector3 screenPoint;
    Vector3 offset;
    bool isComplete;
    bool isDone;
    int count;
    public GameObject Btn1, Btn2;
    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        ShowerAfterPick.SetActive(true);
        ProgressBar.SetActive(true);
        Btn1.GetComponent<ScaleTo>().enabled = false;
        Btn1.transform.localScale = new Vector3(1f, 1f, 1f);


    }
    void OnMouseUp()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", -2.95f, "y", -1.83f, "time", 0.3f));
        ShowerAfterPick.SetActive(false);
        GetComponent<AudioSource>().enabled = false;
        Pointer.SetActive(false);
        Btn1.GetComponent<ScaleTo>().enabled = true;
    }
    void OnMouseDrag()
    {
        if (isDone)
        {
            return;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        // A child is handled only while its collider is still enabled, and disabling it in the
        // else branch makes each bubble count once.
        for (int i = 0; i < SoapEffect.transform.childCount; i++)
        {
            if (ShowerAfterPick.GetComponent<BoxCollider>().bounds.Intersects(SoapEffect.transform.GetChild(i).GetComponent<BoxCollider>().bounds) && SoapEffect.transform.GetChild(i).GetComponent<BoxCollider>().enabled)
            {
                // Each touched frame shrinks the bubble by 0.03, so from scale 1 it takes about 31
                // frames to reach 0.07, and the next touch clears it. Meanwhile the Drops sprites
                // fade in by 0.005 alpha per frame.
                if (SoapEffect.transform.GetChild(i).transform.localScale.x > 0.07)
                {
                    for (int j = 0; j < Drops.transform.childCount; j++)
                    {
                        if (Drops.transform.GetChild(j).GetComponent<tk2dSprite>().color.a < 1)
                        {
                            // The colour is rebuilt as white with the raised alpha, so any tint on
                            // the drop sprites is replaced.
                            Drops.transform.GetChild(j).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, Drops.transform.GetChild(j).GetComponent<tk2dSprite>().color.a + 0.005f);
                        }
                    }
                    Pointer.SetActive(false);
                    SoapEffect.transform.GetChild(i).transform.localScale = new Vector3(SoapEffect.transform.GetChild(i).transform.localScale.x - 0.03f, SoapEffect.transform.GetChild(i).transform.localScale.y - 0.03f, 1f);
                }
                else
                {

                    count = count + 1;
                    ProgressBar.transform.GetChild(0).transform.localScale = new Vector3(1f, ProgressBar.transform.GetChild(0).transform.localScale.y + 0.0055f, 1f);
                    SoapEffect.transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
                    SoapEffect.transform.GetChild(i).gameObject.SetActive(false);
                }
            }

        }

        // One bubble may remain, so with 10 children clearing 9 is enough. isDone then blocks
        // further drag frames.
        if (count >= SoapEffect.transform.childCount - 1)
        {
            onComplete();
        }
    }
    void onComplete()
    {
        isDone = true;
        iTween.MoveTo(gameObject, iTween.Hash("x", -2.95f, "y", -1.83f, "time", 0.3f));
        // onDone is delayed by 0.3 s to match the return move above before the object is
        // destroyed.
        Invoke("onDone", 0.3f);
    }
    void onDone()
    {
        ToolParticle.SetActive(false);
        ToolParticle.SetActive(true);
        SoapEffect.SetActive(false);
        ProgressBar.transform.GetChild(0).transform.localScale = new Vector3(1f, 0f, 1f);
        GetComponent<AudioSource>().enabled = false;
        ProgressBar.SetActive(false);
        ToolParticle.SetActive(true);
        Btn1.GetComponent<ScaleTo>().enabled = false;
        Btn2.GetComponent<ScaleTo>().enabled = true;
        Dryer.SetActive(true);
        Destroy(gameObject);
    }
}
