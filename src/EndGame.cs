/*
 * Each frame shows the game panel while GameLevel reports a win and hides it otherwise.
 */
using UnityEngine;

public class EndGame : MonoBehaviour
{

    public GameObject game;

    // Update is called once per frame
    void Update()
    {
        if (GameLevel.instance.getWin() == true)

        {
            Destroy(GameObject.FindWithTag("Tutorial"));
            // Runs every frame while won, rewriting the score into the GameManager slot for this
            // level's index.
            GameManager.instance.setScoreWord1(GameLevel.instance.getIndex(),GameLevel.instance.getScore());
            End();
        }
        else
        {
            Resum();
        }
    }

    void End()
    {
        game.SetActive(true);

    }

    void Resum()
    {
        game.SetActive(false);
    }

}
