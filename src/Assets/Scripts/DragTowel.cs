/*
 * Lets the player drag a towel to wipe off bubble sprites, fading them out while a progress bar
 * fills. Picking the towel up shows TowelAfterPick, whose collider is tested against each child of
 * BubblesEffect every drag frame, and dropping it hides that object and sends the towel home. When
 * the first four children have all faded below 0.04 alpha, onComplete hides the bubbles and the
 * bar, shows Baloons and slides NextButton in. It then removes this component and leaves the towel
 * object in place.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragTowel : MonoBehaviour
{
    public GameObject BubblesEffect;
    public GameObject Pointer;
    Vector3 screenPoint;
    public GameObject TowelAfterPick;
    public GameObject NextButton;
    public GameObject Dryer;
    public GameObject Baloons;
    public GameObject ProgressBar;
    public GameObject Btn;
    Vector3 offset;
    bool isDrag;
    bool isCollide;
    bool iscomplete;
    void OnMouseDown()
    {
        if (!isCollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            ProgressBar.SetActive(true);
            TowelAfterPick.SetActive(true);
            Pointer.SetActive(true);
            Btn.GetComponent<ScaleTo>().enabled = false;
            Btn.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    void OnMouseUp()
    {
        if (!isCollide)
        {
            TowelAfterPick.SetActive(false);
            iTween.MoveTo(gameObject, iTween.Hash("x", -2.49f, "y", -3.84f, "time", 0.3f));
            Pointer.SetActive(false);
            Btn.GetComponent<ScaleTo>().enabled = true;
            GetComponent<AudioSource>().enabled = false;
        }
    }
    void OnMouseDrag()
    {
        if (isDrag)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        for (int i = 0; i < BubblesEffect.transform.childCount; i++)
        {
            // Only bubbles above 0.04 alpha react, which is the same threshold the completion
            // check uses.
            if (BubblesEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a > 0.04)
            {
                if (TowelAfterPick.GetComponent<BoxCollider>().bounds.Intersects(BubblesEffect.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
                {
                    GetComponent<AudioSource>().enabled = true;
                    // The bar grows by 0.001 per touched bubble per frame and stops growing once
                    // its y scale reaches 1.
                    if (ProgressBar.transform.GetChild(0).transform.localScale.y < 1f)
                    {
                        ProgressBar.transform.GetChild(0).transform.localScale = new Vector3(1f, ProgressBar.transform.GetChild(0).transform.localScale.y + 0.001f, 1f);
                    }
                    Pointer.SetActive(false);
                    if (BubblesEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a > 0f)
                    {
                        // Each touched frame lowers alpha by 0.01, so a bubble at 1 falls below
                        // 0.04 after about 97 frames. The colour is rebuilt as white.
                        BubblesEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, BubblesEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a - 0.01f);
                    }
                }
            }
        }
        // Completion reads children 0 to 3 by index, so BubblesEffect needs at least four
        // children, and any beyond the fourth do not affect it.
        if (BubblesEffect.transform.GetChild(0).GetComponent<tk2dSprite>().color.a < 0.04)
        {
            if (BubblesEffect.transform.GetChild(1).GetComponent<tk2dSprite>().color.a < 0.04)
            {
                if (BubblesEffect.transform.GetChild(2).GetComponent<tk2dSprite>().color.a < 0.04)
                {
                    if (BubblesEffect.transform.GetChild(3).GetComponent<tk2dSprite>().color.a < 0.04)
                    {
                        GetComponent<AudioSource>().enabled = false;
                        iscomplete = true;
                        onComplete();
                    }
                }
            }
        }

    }
    void onComplete()
    {
        Btn.GetComponent<ScaleTo>().enabled = false;
        BubblesEffect.SetActive(false);
        ProgressBar.SetActive(false);
        Baloons.SetActive(true);
        BubblesEffect.SetActive(false);
        TowelAfterPick.SetActive(false);
        iTween.MoveTo(NextButton, iTween.Hash("x", 2.54f, "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -2.49f, "y", -3.84f, "time", 0.3f));
        // Only this DragTowel component is destroyed, so its mouse handlers stop while the towel
        // finishes its 0.3 s move home.
        Destroy(gameObject.GetComponent<DragTowel>());
    }
}
