/*
 * Each frame ranks the level by remaining Jutsu and writes the rank to GameLevel and this
 * Animator.
 */
using UnityEngine;

public class Score : MonoBehaviour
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
        // Checked highest first: with maxScore 5, minScore 2 and 3 Jutsu left, the rank is 2, Very
        // Good.
        if (GameLevel.instance.getMaxScore() <= GameLevel.instance.getJutsu())
        {
            GameLevel.instance.setScore(3);
            anim.SetInteger("Score", 3);
            GameLevel.instance.setScoreText("Perfect");

        }
        else if (GameLevel.instance.getMinScore() <= GameLevel.instance.getJutsu())
        {
            GameLevel.instance.setScore(2);
            anim.SetInteger("Score", 2);
            GameLevel.instance.setScoreText("Very Good");
        }
        else
        {
            GameLevel.instance.setScore(1);
            anim.SetInteger("Score", 1);
            GameLevel.instance.setScoreText("Good");
        }

    }
}
