using UnityEngine;

/// <summary>
/// One keyboard menu entry; it animates when selected and runs its action after a delay when
/// submitted.
/// </summary>
public class MenuButton : MonoBehaviour
{
    [SerializeField]
    private MenuButtonController menuButtonController;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private AnimatorFunctions animatorFunctions;

    [SerializeField]
    private int thisIndex;
    [SerializeField]
    private string accion;

    [SerializeField]
    private float TimeStop;

    // Update is called once per frame
    void Update()
    {

        if(menuButtonController.index == thisIndex)
        {
            animator.SetBool("selectid", true);



            // Only full axis input counts as a press, and Play is queued once per press: pressid
            // stays true while the key is held.
            if(Input.GetAxis("Submit") == 1)
            {
                if(!animator.GetBool("pressid"))
                {
                    Invoke("Play", TimeStop);
                }
                animator.SetBool("pressid", true);

            }
            else if(animator.GetBool("pressid"))
            {
                animator.SetBool("pressid", false);
                // Releasing the key mutes the next animation-event sound once.
                animatorFunctions.disableOnce = true;
            }
         }
        else
        {
            animator.SetBool("selectid", false);
        }
    }

    void Play()
    {
        // The index is stored before the action runs, since PlayLevel reads it to choose the
        // scene.
        GameManager.instance.setIndexBooton(thisIndex);
        GameManager.instance.setActionMenu(accion);
        GameManager.instance.Ejecutar();

    }


}
