/*
 * Holds one level's changing state behind a static instance that other components poll each frame:
 * remaining scrolls, Jutsu charges, score, and the win, door and restart flags. Scroll pickups
 * lower Pergaminos, and the door opens when it reaches zero. Touching the open door sets win and
 * clears Level, and Button.Restart writes saved counts back.
 */
using UnityEngine;

public class GameLevel : MonoBehaviour
{
    public static GameLevel instance;

    public bool RestartPlayer;

    public int Index;
    
    /// <summary>
    /// Score compares these thresholds with the remaining Jutsu: at or above maxScore gives 3, and
    /// at or above minScore gives 2.
    /// </summary>
    public int maxScore = 1;
    public int minScore = 1;


    public int Score;
    public int Pergaminos;

    /// <summary>
    /// PlayerController spends one charge per dash or jump, and only while the value is above zero.
    /// </summary>
    public int Jutsu = 10;
    public string ScoreText;

    public bool win;
    public bool openDoor;
    /// <summary>
    /// While true, PlayerController accepts movement and dash input; the door clears it on a win.
    /// </summary>
    public bool Level = true;


    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            instance = this;
        }
    }

    public int getPergaminos()
    {
        return Pergaminos;
    }

    public void setPergaminos(int _Pergaminos)
    {
        Pergaminos = _Pergaminos;
    }

    public void lessPergaminos(int _Pergaminos)
    {
        // No lower bound is kept here; PuertaColider logs when the count drops below zero.
        Pergaminos = Pergaminos - _Pergaminos;
    }

    public void setJutsu(int _Jutsu)
    {
        Jutsu = _Jutsu;
    }

    public int getJutsu()
    {
        return Jutsu;
    }

    public void lessJutsu(int _Jutsu)
    {
        Jutsu = Jutsu - _Jutsu;
    }

    public int getIndex()
    {
        return Index;
    }

    public void setLevel(bool _Level)
    {
        Level = _Level;
    }

    public bool getLevel()
    {
        return Level;
    }

    public bool getOpenDoor()
    {
        return openDoor;
    }

    public void setOpenDoor(bool _openDoor)
    {
        openDoor = _openDoor;
    }

    public bool getWin()
    {
        return win;
    }

    public void setWin(bool _win)
    {
        win = _win;
    }

    public int getMaxScore()
    {
        return maxScore;
    }

    public int getMinScore()
    {
        return minScore;
    }



    public string getScoreText()
    {
        return ScoreText;
    }

    public void setScoreText(string _ScoreText)
    {
        ScoreText = _ScoreText;
    }



    public int getScore()
    {
        return Score;
    }

    public void setScore(int sco)
    {
        Score = sco;
    }

    public bool getRestartPlayer()
    {
        return RestartPlayer;
    }

    public void setRestartPlayer(bool _RestartPlayer)
    {
        RestartPlayer = _RestartPlayer;
    }
}
