/*
 * Lets the player drag a shampoo bottle onto the first of three target spots, then plays a
 * scripted sequence that carries it across all three and finishes the step. OnMouseDown and
 * OnMouseUp pick the bottle up and send it back, but only while isCollide is false. OnMouseDrag
 * makes it follow the cursor until it touches the first target's collider. It then sets isCollide
 * and isDrag and starts the coroutine chain ShowEffect1, MoveToEffect2, MoveToEffect3 and
 * MoveToShelf, which ends in onComplete handing off to Soap and destroying this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragShampoo : MonoBehaviour
{
    public GameObject ShampooEffect;
    public GameObject Pointer;
    Vector3 screenPoint;
    Vector3 offset;
    public GameObject Soap;
    public GameObject ShampoParticle;
    public GameObject Btn1, Btn2;
    public GameObject ToolParticle;
    /// <summary>
    /// Once the sequence starts, isCollide blocks the pick-up and drop handlers, so releasing the
    /// mouse no longer sends the bottle back, and isDrag stops OnMouseDrag from moving it.
    /// </summary>
    bool isDrag;
    bool isCollide;
    void OnMouseDown()
    {
        if (!isCollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Stores the gap between the bottle and the cursor's world point, so OnMouseDrag can
            // add it back and keep the grab point under the cursor instead of snapping the pivot
            // to it.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            iTween.RotateTo(gameObject, iTween.Hash("z", -87f, "time", 0.3f));
            GetComponent<MeshRenderer>().enabled = true;

            // The button's ScaleTo is switched off and its scale reset to 1 while the bottle is
            // held, and OnMouseUp switches it back on.
            Btn1.GetComponent<ScaleTo>().enabled = false;
            Btn1.transform.localScale = new Vector3(1f, 1f, 1f);
            Pointer.SetActive(true);
        }


    }
    void OnMouseUp()
    {
        if (!isCollide)
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", -2.31f, "y", -3.91f, "time", 0.2f));
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0.3f));
            Btn1.GetComponent<ScaleTo>().enabled = true;
            GetComponent<MeshRenderer>().enabled = false;
            Pointer.SetActive(false);
        }
    }
    IEnumerator MoveToShelf()
    {
        iTween.MoveTo(gameObject, iTween.Hash("x", -2.31f, "y", -3.91f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        onComplete();
    }
    IEnumerator ShowEffect1()
    {
        // The first second waits out the 1 s move and rotation started in OnMouseDrag. The child
        // then scales to 1 over 2 s, with the particles on for the same 2 s.
        yield return new WaitForSeconds(1f);
        ShampoParticle.SetActive(true);
        iTween.ScaleTo(ShampooEffect.transform.GetChild(0).transform.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        ShampoParticle.SetActive(false);
        // Tilts and moves to the second spot over 1 s, which is what MoveToEffect2's first wait
        // covers.
        iTween.RotateTo(gameObject, iTween.Hash("z", -87f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", 0.24f, "y", -0.79f, "time", 1f, "easetype", iTween.EaseType.linear));
        StartCoroutine(MoveToEffect2());
    }
    IEnumerator MoveToEffect2()
    {
        yield return new WaitForSeconds(1f);
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        ShampoParticle.SetActive(true);
        iTween.ScaleTo(ShampooEffect.transform.GetChild(1).transform.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        ShampoParticle.SetActive(false);
        iTween.RotateTo(gameObject, iTween.Hash("z", -87f, "time", 1f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", 1.05f, "y", -1.24f, "time", 1f, "easetype", iTween.EaseType.linear));
        StartCoroutine(MoveToEffect3());
    }

    IEnumerator MoveToEffect3()
    {
        yield return new WaitForSeconds(1f);
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        ShampoParticle.SetActive(true);
        iTween.ScaleTo(ShampooEffect.transform.GetChild(2).transform.gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        ShampoParticle.SetActive(false);
        // No move follows the last spot, so MoveToShelf starts the 0.5 s return straight away and
        // calls onComplete when it ends.
        iTween.RotateTo(gameObject, iTween.Hash("z", -87f, "time", 1f, "easetype", iTween.EaseType.linear));

        StartCoroutine(MoveToShelf());


    }

    void OnMouseDrag()
    {
        if (isDrag)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        // Only the first target child is tested here, and once it is touched the rest of the
        // sequence runs without further input.
        if (GetComponent<BoxCollider>().bounds.Intersects(ShampooEffect.transform.GetChild(0).GetComponent<BoxCollider>().bounds))
        {
            Pointer.SetActive(false);
            isCollide = true;
            isDrag = true;
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, iTween.Hash("x", 0.75f, "y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
            
            StartCoroutine(ShowEffect1());
        }
    }
    void onComplete()
    {
        // Switching ToolParticle off and then on reactivates it, so whatever starts on activation
        // runs again even if it was already active.
        ToolParticle.SetActive(false);
        ToolParticle.SetActive(true);
        Btn1.GetComponent<ScaleTo>().enabled = false;
        Btn2.GetComponent<ScaleTo>().enabled = true;
        Soap.SetActive(true);
        Destroy(gameObject);
    }
}
