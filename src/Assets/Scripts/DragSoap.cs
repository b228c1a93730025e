/*
 * Lets the player rub a soap bar over the spots in SoapEffect, growing each spot to full size and
 * filling a progress bar. OnMouseDrag moves the bar with the cursor, grows each child it overlaps
 * and counts a child once it reaches scale 1. It also switches the lather feedback on or off
 * depending on whether the bar overlaps SoapEffect's own collider. Reaching the count, or isDone
 * finding every child opaque, calls onComplete. That hides the shampoo, shows ShowerEffect and
 * sends the bar home, and then onDone and DestroyObj activate Shower and destroy this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class DragSoap : MonoBehaviour
{
    public GameObject SoapEffect;
    Vector3 screenPoint;
    public GameObject ShampooEffect;
    public GameObject ShowerEffect;
    public GameObject BubbleParticle;

    public GameObject ToolParticle;
    public GameObject ProgressBar;
    public GameObject Shower;
    public GameObject Btn1, Buttons1, Buttons2;
    Vector3 offset;
    int count;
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
            Btn1.GetComponent<ScaleTo>().enabled = false;
            GetComponent<MeshRenderer>().enabled = true;
            Btn1.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
    void OnMouseUp()
    {
        if (!isCollide)
        {
            // Releasing sends the bar back to its rest spot and turns off the mesh and each lather
            // effect that the drag switched on.
            iTween.MoveTo(gameObject, iTween.Hash("x", 2.31f, "y", -3.91f, "time", 0.3f));
            GetComponent<MeshRenderer>().enabled = false;
            Btn1.GetComponent<ScaleTo>().enabled = true;
            transform.GetChild(0).gameObject.SetActive(false);
            BubbleParticle.SetActive(false);
            GetComponent<ScaleTo>().enabled = false;
            GetComponent<AudioSource>().enabled = false;
        }
    }
    /// <summary>
    /// iscomplete ends true when any child's alpha is below 0.9, so onComplete runs only when every
    /// child is at 0.9 or more. With no children the loop is skipped and the earlier value stands.
    /// </summary>
    public void isDone()
    {
        for (int i = 0; i < SoapEffect.transform.childCount; i++)
        {
            if (SoapEffect.transform.GetChild(i).GetComponent<tk2dSprite>().color.a < .9)
            {
                iscomplete = true;
                break;
            }
            iscomplete = false;
        }
        if (!iscomplete)
        {
            onComplete();
        }
    }
    void OnMouseDrag()
    {
        if (isDrag)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        for (int i = 0; i < SoapEffect.transform.childCount; i++)
        {
            if (GetComponent<BoxCollider>().bounds.Intersects(SoapEffect.transform.GetChild(i).GetComponent<BoxCollider>().bounds))
            {
                // A spot grows by 0.05 per frame while below 0.9, and at 0.9 or above it is
                // snapped to 1 and counted. The outer check keeps a spot at 1 from counting again,
                // so from 0 a spot takes about 18 growth frames and one snap frame.
                if (SoapEffect.transform.GetChild(i).transform.localScale.x < 1f)
                {
                    if (SoapEffect.transform.GetChild(i).transform.localScale.x < 0.9f)
                    {
                        SoapEffect.transform.GetChild(i).transform.localScale = new Vector3(SoapEffect.transform.GetChild(i).transform.localScale.x + 0.05f, SoapEffect.transform.GetChild(i).transform.localScale.y + 0.05f, 1f);
                    }
                    else
                    {
                        ProgressBar.transform.GetChild(0).transform.localScale = new Vector3(1f, ProgressBar.transform.GetChild(0).transform.localScale.y + 0.0055f, 1f);
                        SoapEffect.transform.GetChild(i).transform.localScale = new Vector3(1f, 1f, 1f);
                        count = count + 1;
                    }
                }
            }
        }
        // The lather particles, the first child, the ScaleTo and the sound run only while the bar
        // overlaps the whole SoapEffect area.
        if (GetComponent<BoxCollider>().bounds.Intersects(SoapEffect.GetComponent<BoxCollider>().bounds))
        {
            BubbleParticle.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(true);
            GetComponent<ScaleTo>().enabled = true;
            GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            BubbleParticle.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
            GetComponent<ScaleTo>().enabled = false;
            GetComponent<AudioSource>().enabled = false;
        }
        // As in the shower step, one spot may stay unfilled, and isDrag then blocks all further
        // drag frames.
        if (count >= SoapEffect.transform.childCount - 1)
        {
            BubbleParticle.SetActive(false);
            transform.GetChild(0).gameObject.SetActive(false);
            GetComponent<AudioSource>().enabled = false;
            isDrag = true;
            onComplete();
        }

    }
    void onComplete()
    {
        ProgressBar.transform.GetChild(0).transform.localScale = new Vector3(1f, 0f, 1f);
        ProgressBar.SetActive(false);
        ToolParticle.SetActive(false);
        ToolParticle.SetActive(true);
        ShowerEffect.SetActive(true);
        ShampooEffect.SetActive(false);
        BubbleParticle.SetActive(false);
        iTween.MoveTo(gameObject, iTween.Hash("x", 2.31f, "y", -3.91f, "time", 0.3f));
        // onDone waits 0.3 s for the return move, then enables moveToNew on the first two children
        // of Buttons1 and shows Buttons2. DestroyObj follows 1 s later.
        StartCoroutine(onDone());

    }
    IEnumerator onDone()
    {
        yield return new WaitForSeconds(0.3f);
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        Buttons1.transform.GetChild(0).GetComponent<moveToNew>().enabled = true;
        Buttons1.transform.GetChild(1).GetComponent<moveToNew>().enabled = true;
        Buttons2.SetActive(true);
        Invoke("DestroyObj", 1f);
    }
    public void DestroyObj()
    {
        Shower.SetActive(true);
        Destroy(gameObject);
    }

}
