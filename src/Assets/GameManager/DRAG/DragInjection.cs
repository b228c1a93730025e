/*
 * Drives a drag-and-drop syringe. The player picks it up and drags it until InjectionCollider
 * overlaps Pointer. From then on iTween callbacks chain the rest without further input: the
 * overlap starts a move to DetEffect, whose completion calls injectPatient, and Pullar's
 * completion there calls MoveOut, which schedules onComplete. Update fades DetEffect while isFill
 * is set. isVac chooses the home position and the ending, and the three children of this object
 * must carry MeshRenderers.
 */
using UnityEngine;
 /// <summary>
 /// OnMouseDown, OnMouseDrag and OnMouseUp fire only on objects with a collider, so Unity adds a
 /// BoxCollider when this component is attached.
 /// </summary>
 [RequireComponent(typeof(BoxCollider))]

public class DragInjection : MonoBehaviour {

    Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the point under the mouse at press time; OnMouseDrag
    /// adds it back so the object keeps its grab point instead of jumping its centre to the cursor.
    /// </summary>
    Vector3 offset;

    public GameObject InjectionCollider;
    public GameObject Pullar;
    public GameObject Filler;
    public GameObject Pointer;
    public GameObject DetEffect;
    public GameObject Mask;
    public GameObject StarParticle;
    public GameObject Character;
    public GameObject Btn1;
    public GameObject Btn2;
    public GameObject Buttons;

    /// <summary>
    /// Set when the overlap is found so OnMouseDrag stops moving the object while the iTween
    /// sequence owns its position.
    /// </summary>
    bool isDrag;
    bool isFill;
    /// <summary>
    /// Once true, mouse down and up are ignored, so a release cannot snap the syringe home
    /// mid-injection; nothing here resets it, so each syringe injects once.
    /// </summary>
    bool iscollide;
    /// <summary>
    /// Must stay the same through a run, because OnMouseUp and MoveOut both read it to pick the
    /// same home coordinates.
    /// </summary>
    public bool isVac;

        void OnMouseDown() {

            
        if(!iscollide)
        {
            
            isDrag = false;

            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Example: object at x 1 and mouse at world x 0.8 give an offset of 0.2, so dragging
            // the mouse to 2.8 puts the object at 3.0.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

            gameObject.transform.localScale =new Vector3(0.6f,0.6f,0.6f);
            iTween.RotateTo(gameObject, new Vector3(0,0,45),0.2f);

            // Stops the button's pulse and resets it to scale 1 so it does not freeze mid-pulse;
            // OnMouseUp turns the pulse back on.
            Btn1.GetComponent<ScaleTo>().enabled = false;

            Btn1.transform.localScale = new Vector3(1f,1f,1f);

            gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
            gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = true;
            gameObject.transform.GetChild(2).GetComponent<MeshRenderer>().enabled = true;

              Pointer.SetActive(true);
        }
    }

    void OnMouseUp() {
        if(!iscollide)
        {
            Pointer.SetActive(false);

       
            // Releasing before the overlap is reached sends the syringe straight back to its home
            // spot.
            if(!isVac)
            {
                gameObject.transform.localPosition = new Vector3(-2.55f,-3.92f,0f);
            }
            else
            {
                gameObject.transform.localPosition = new Vector3(2.16f,-3.7f,0f);
            }

            gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
            gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
            gameObject.transform.GetChild(2).GetComponent<MeshRenderer>().enabled = false;
              Btn1.GetComponent<ScaleTo>().enabled = true;
        }
    }

    public void injectPatient()
    {
        gameObject.GetComponent<AudioSource>().enabled = true;
        isFill = true;

        Character.GetComponent<CharacterAnim>().isStop = true; 
        Character.GetComponent<tk2dSprite>().SetSprite("4");

       
        // Pullar takes 1.7 s and Filler takes 2 s, so MoveOut fires while Filler still has 0.3 s
        // of shrinking left. The callback is found by the string "MoveOut", so renaming that
        // method breaks the chain.
        iTween.MoveTo(Pullar, iTween.Hash("x", Pullar.transform.position.x-0.45f,"y",Pullar.transform.position.y-0.3,"time",1.7f, "easetype", iTween.EaseType.linear,
        "oncompletetarget", gameObject, "oncomplete", "MoveOut"));

       iTween.ScaleTo(Filler, iTween.Hash("y",0f , "time", 2f, "easetype", iTween.EaseType.linear));
    }

    public void MoveOut()
    {
        Character.GetComponent<CharacterAnim>().isStop = false;
        Character.GetComponent<CharacterAnim>().StartAnim();

        if(!isVac)
        {
             iTween.MoveTo(gameObject, iTween.Hash("x",-2.55f , "y", -3.92f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("x",2.16f , "y", -3.7f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        
       
        DetEffect.SetActive(false);
        // Turning StarParticle off and straight back on re-triggers its enable, so the effect
        // starts over even if it was already active.
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        // The 0.5 s delay matches the 0.5 s return move, so onComplete runs as the syringe arrives
        // home.
        Invoke("onComplete",0.5f);
    }
    

      void OnMouseDrag() {
          if(isDrag)
          {
              return;
          }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        
        transform.position = curPosition;


        // Bounds test between the two BoxColliders. The first frame they touch locks the drag,
        // hides Pointer and starts the automated sequence.
        if(InjectionCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
            {

                iscollide = true;
                isDrag = true;
                Pointer.SetActive(false);

                iTween.RotateTo(gameObject, iTween.Hash("z",124f ,"time",1f,"easetype", iTween.EaseType.linear));
                     
               
                  // The rotation and the move both last 1 s and end 1 unit right of and 0.8 above
                  // DetEffect; completion calls injectPatient by name.
                  iTween.MoveTo(gameObject, iTween.Hash("x",DetEffect.transform.position.x+1 , "y", DetEffect.transform.position.y+0.8f, "time", 1f, "easetype", iTween.EaseType.linear,
           "oncompletetarget", gameObject, "oncomplete", "injectPatient"));
                    
            }


      }

        void Update()
        {
            if(isFill)
            {

                // The alpha drops by 0.007 every frame, so starting from 1 it reaches zero after
                // 143 frames, about 2.4 s at 60 fps. The fade speed depends on frame rate, and the
                // RGB is forced to white each step.
                if(DetEffect.GetComponent<tk2dSprite>().color.a > 0)
                {
                  
                    
                    DetEffect.GetComponent<tk2dSprite>().color = new Color(1,1,1, DetEffect.GetComponent<tk2dSprite>().color.a - 0.007f);
                }
                else
                {
                    

                    isFill = false;
                }
                
            }
        }

        void onComplete()
        {
           

            if(!isVac)
            {
                
                // Non-vac ending: the pulse moves from Btn1 to Btn2 and the syringe is destroyed
                // at once.
                Btn1.GetComponent<ScaleTo>().enabled = false;
                Btn2.GetComponent<ScaleTo>().enabled = true;
                Destroy(gameObject);
            }
            else
            {
                 // Vac ending: the first two children of Buttons get moveToNew enabled. The
                 // syringe is hidden now and destroyed one second later by Next.
                 Buttons.transform.GetChild(0).GetComponent<moveToNew>().enabled = true;
                Buttons.transform.GetChild(1).GetComponent<moveToNew>().enabled = true;

                 Btn2.SetActive(true);
                 gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                    gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
                    gameObject.transform.GetChild(2).GetComponent<MeshRenderer>().enabled = false;

                    Invoke("Next",1f);

            }
               // Runs in both branches; Destroy only takes effect after this frame, so Mask is
               // still activated.
               Mask.SetActive(true);
            
        }
        public void Next()
        {
            Destroy(gameObject);
        }
}
