/*
 * Tracks the selected menu entry from the vertical axis, wrapping between 0 and maxIndex.
 * MenuButton compares its own index with index, and AnimatorFunctions plays sounds through
 * audioSource.
 */
using UnityEngine;

public class MenuButtonController : MonoBehaviour
{
    public int index;

    [SerializeField]
    private bool keyDown;

    [SerializeField]
    private int maxIndex;

    public AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetAxis("Vertical")!=0)
        {
            // keyDown makes a held key move one step, and the axis must return to zero before the
            // next move.
            if(keyDown==false)
            {
                if(Input.GetAxis("Vertical")<0)
                {

                    // Down moves forward: with maxIndex 2, index 2 wraps to 0.
                    if(index<maxIndex)
                    index ++;
                    else
                    {
                        index = 0;
                    }

                }else if(Input.GetAxis("Vertical")>0)
                {
                    if (index >0)
                        index --;
                    else
                    {
                        index = maxIndex;
                    }
                }

                keyDown = true;
            }
        }else
        {
            keyDown = false;
        }       
    }
}
