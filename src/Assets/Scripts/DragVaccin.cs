/*
 * Lets the player drag a syringe onto the Pointer marker, then plays the injection and hands
 * control to the next button. Once the syringe's box touches Pointer's box, OnMouseDrag sets
 * isCollide and isDrag and pauses the character through CharacterAnim.isStop. It then snaps the
 * syringe to a fixed spot and shrinks it to nothing over 1 s. onComplete, invoked 1 s later,
 * restarts the character animation and enables Buttons1.
 */
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragVaccin : MonoBehaviour
{
    public GameObject Pointer;
    Vector3 screenPoint;
    public GameObject Buttons1;
    public GameObject btn;
    public GameObject Character;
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
            GetComponent<MeshRenderer>().enabled = true;
            Pointer.SetActive(true);

            btn.GetComponent<ScaleTo>().enabled = false;
            btn.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    void OnMouseUp()
    {
        if (!isCollide)
        {
            GetComponent<MeshRenderer>().enabled = false;
            iTween.MoveTo(gameObject, iTween.Hash("x", -2.35f, "y", -3.99f, "time", 0.3f));
            btn.GetComponent<ScaleTo>().enabled = true;
            Pointer.SetActive(false);
        }
    }
    void OnMouseDrag()
    {
        if (isDrag)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        // Pointer is both the hint shown on pick-up and the drop target, so its BoxCollider
        // decides where the syringe must go.
        if (GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isCollide = true;
            isDrag = true;
            Character.GetComponent<CharacterAnim>().isStop = true;
            Character.GetComponent<tk2dSprite>().SetSprite("3");
            Pointer.SetActive(false);
            gameObject.transform.position = new Vector3(0.06f, -0.27f, 0);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "easetype", iTween.EaseType.linear));
            GetComponent<Animator>().enabled = true;
            GetComponent<AudioSource>().enabled = true;
            // The 1 s delay matches the 1 s shrink, so the character resumes as the syringe
            // vanishes.
            Invoke("onComplete", 1);
        }
    }
    void onComplete()
    {
        Character.GetComponent<CharacterAnim>().isStop = false;
        Character.GetComponent<CharacterAnim>().StartAnim();
        // btn's ScaleTo stays off, while Buttons1 gets both its ScaleTo and its tk2dButton
        // enabled, so it becomes clickable only at this point.
        btn.GetComponent<ScaleTo>().enabled = false;
        Buttons1.GetComponent<ScaleTo>().enabled = true;
        Buttons1.GetComponent<tk2dButton>().enabled = true;
    }
}
