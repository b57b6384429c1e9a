/*
 * Refreshes the HUD texts from GameLevel every frame; adding string.Empty turns the counts into
 * strings.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UICodigo : MonoBehaviour
{

    public Text Pergaminos;
    public Text Jutsu;
    public Text Score;

    // Update is called once per frame
    void Update()
    {
        
        Pergaminos.text = string.Empty + GameLevel.instance.getPergaminos();
        Jutsu.text = string.Empty + GameLevel.instance.getJutsu();
        Score.text = string.Empty +GameLevel.instance.getScoreText();
    }
}
