using UnityEngine;

/// <summary>
/// Opens its arrow animation while the current menu action matches either of its two actions.
/// </summary>
public class flecha : MonoBehaviour
{

    private Animator anim;
    public string Action;
    public string Action2;


    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        // An empty Action2 matches only when the current action is also empty.
        if (GameManager.instance.getActionMenu() == Action || GameManager.instance.getActionMenu() == Action2)
        {
            anim.SetBool("Open", true);
        }
        else
        {
            anim.SetBool("Open", false);
        }
    }
}
