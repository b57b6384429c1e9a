/*
 * Door that opens once GameLevel's scroll count reaches zero. When the Player touches it while it
 * is open, it marks the level won and stops player input.
 */
using UnityEngine;

public class PuertaColider : MonoBehaviour
{
    private Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {


        // The animator reads the flag before this frame sets it, so the door shows open one frame
        // later.
        anim.SetBool("Open",GameLevel.instance.getOpenDoor());
        if (GameLevel.instance.Pergaminos == 0)
        {
            GameLevel.instance.setOpenDoor(true);

        }
        else if (GameLevel.instance.Pergaminos < 0)
        {
            Debug.Log("Error cantidad de pergaminos");
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {

        if (col.gameObject.tag == "Player" && GameLevel.instance.getOpenDoor()==true)
        {

                GameLevel.instance.win = true;
                GameLevel.instance.Level = false;
            
        }



    }
}
