/*
 * Restarts a level and moves between scenes. At Start it saves the Jutsu and Pergaminos counts and
 * the position of every object tagged Pergamin. Restart destroys the remaining scrolls, writes the
 * saved counts back to GameLevel, flags the player to respawn and clones Perg at each saved
 * position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Button : MonoBehaviour
{
    public static Button instance;

    private int Jutsu;
    private int Pergaminos;

    private int maxScore;
    private int minScore;

    public  GameObject[] Pergamins;
    public  GameObject Perg;
    public Vector3[] Pergamins3;

    private void Awake()
    {
        // Both branches assign, so instance ends up as whichever Button woke last.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Jutsu = GameLevel.instance.getJutsu();
        Pergaminos = GameLevel.instance.getPergaminos();

        Pergamins = GameObject.FindGameObjectsWithTag("Pergamin");

        for (int i = 0; i < Pergamins.Length; i++)
        {
            Debug.Log("Player Number " + i + " is named " + Pergamins[i].name);
            // Pergamins3 must be sized in the inspector to at least the number of tagged scrolls,
            // or this index throws.
            Pergamins3[i] = Pergamins[i].transform.position;
            Debug.Log(Pergamins3[i]);

        }

    }

   public void Restart()
    {
        

        foreach (GameObject Obj in GameObject.FindGameObjectsWithTag("Pergamin"))
        {
            Destroy(Obj);
           
        }

        

        GameLevel.instance.setJutsu(Jutsu);
        GameLevel.instance.setPergaminos(Pergaminos);
        GameLevel.instance.setRestartPlayer(true);
        GameLevel.instance.setWin(false);
        GameLevel.instance.setLevel(true);
        GameLevel.instance.setOpenDoor(false);


        for (int i = 0; i < Pergamins.Length; i++)
        {
            // The template is moved before each Instantiate so the clone appears at the saved
            // spot; afterwards Pergamins holds only the template, not the clones.
            Perg.transform.position = Pergamins3[i];
            Pergamins[i] = Perg;
            Instantiate(Pergamins[i]);
        }



    }

    public void Menu()
    {
        Application.LoadLevel("Menu");

    }

    public void NextLevel()
    {
        int sceneIndex = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(sceneIndex + 1);
    }

}
