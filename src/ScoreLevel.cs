using UnityEngine;

/// <summary>
/// Shows the saved stars for level Index in the menu.
/// </summary>
public class ScoreLevel : MonoBehaviour
{

    private Animator anim;
    public int Index;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {

        // Index has to be within GameManager's score array.
        anim.SetInteger("Score", GameManager.instance.getScoreWord1(Index));

    }
}
