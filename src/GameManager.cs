/*
 * Persistent menu dispatcher: components store an action string with setActionMenu and then call
 * Ejecutar. Ejecutar loads scenes, quits, restarts the level, or switches between the main menu,
 * level menu and Word panels. Scores for the first world stay in ScoreWord1 across scene loads,
 * and levels with a score of at least one are counted for the level-select display.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    public static GameManager instance;

    private string actionMenu;
    private bool LevelSelector;
    [SerializeField]
    private GameObject MenuLevel, Menu, Word;

    private int indexBooton;

    public int LevelsWord1;

    public int[] ScoreWord1;
    private int LevelsComplete1;



    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            
            Destroy(this);
        }

        // Needs GameMenu.instance already set when this runs; StartMenu repeats the lookup after
        // the menu scene loads again.
        MenuLevel = GameMenu.instance.getMenuLevel();
        Menu = GameMenu.instance.getMenu();
        Word = GameMenu.instance.getWord();


        DontDestroyOnLoad(this);

        // Sized once from the inspector value, so indexes passed to setScoreWord1 must stay below
        // LevelsWord1.
        ScoreWord1 = new int[LevelsWord1];
    }


    public void setActionMenu(string _setActionMenu)
    {

        actionMenu = _setActionMenu;
    }

    public string getActionMenu()
    {

        return actionMenu;
    }

    public void setLevelSelector(bool _LevelSelector)
    {

        LevelSelector = _LevelSelector;
    }

    public bool getLevelSelector()
    {

        return LevelSelector;
    }

    public int getLevelsComplete1()
    {

        return LevelsComplete1;
    }

    public int getLevelsWord1()
    {

        return LevelsWord1;
    }

    public void setScoreWord1(int ind, int val)
    { 
        
        ScoreWord1[ind] = val;
    }

    public int getScoreWord1(int ind)
    {

        return ScoreWord1[ind];
    }

    public void setIndexBooton(int aux)
    {

        indexBooton = aux;
    }

    /// <summary>
    /// Each action is checked with its own if, and a string that matches none of them does nothing.
    /// </summary>
    public void Ejecutar()
    {

         Debug.Log(actionMenu);
        if (actionMenu == "Play")
        {
            Scene scene = SceneManager.GetActiveScene();
            SceneManager.LoadScene(scene.buildIndex + 1);
        }
        if (actionMenu == "Menu")
        {
            SceneManager.LoadScene(0);

        }

        if (actionMenu == "PlayLevel")
        {
            // Buttons count from the active scene: from build index 1, button index 2 loads scene
            // 4.
            int sceneIndex = SceneManager.GetActiveScene().buildIndex+indexBooton+1;
            SceneManager.LoadScene(sceneIndex);

        }

        if (actionMenu == "Quit")
        {
            Application.Quit();
        }

        if (actionMenu == "Restart")
        {
            Button.instance.Restart();
        }

        if (actionMenu == "Level")
        {
            ControlLevelsComplete();

            Menu.SetActive(false);
            MenuLevel.SetActive(true);
           
         }

        if (actionMenu == "Level1")
        {

            LevelSelector = true;

            // Word appears after 0.7 seconds through Invoke, which finds the method by the name
            // WordOpen.
            Invoke("WordOpen", 0.7f);
        }
        
        if (actionMenu == "Esc")
        {
            // The first Escape backs out of the Word panel to the level menu, and a second Escape
            // returns to the main menu.
            if (LevelSelector)
            {
                actionMenu = "Level";
                LevelSelector = false;
                Word.SetActive(false);
            }
            else
            {
                Menu.SetActive(true);
                MenuLevel.SetActive(false);
            }
          }



        
    }

    public void WordOpen()
    {
        Word.SetActive(true);

    }

    public void StartMenu()
    {
        MenuLevel = GameMenu.instance.getMenuLevel();
        Menu = GameMenu.instance.getMenu();
        Word = GameMenu.instance.getWord();
    }

    public void ControlLevelsComplete()
    {
        // Recounted from zero each time: scores {3, 0, 1} give 2 completed levels.
        LevelsComplete1 = 0;
        for (int i = 0; i < ScoreWord1.Length; i++)
        {
            
            
            if(ScoreWord1[i]>=1)
            {   
                LevelsComplete1++;

            }
        }
      


    }
}
