/*
 * Plays a menu sound through the shared AudioSource, but skips exactly one call after MenuButton
 * sets disableOnce on key release.
 */
using UnityEngine;

public class AnimatorFunctions : MonoBehaviour
{

    [SerializeField]
    private MenuButtonController menuButtonController;

    public bool disableOnce;


    void PlaySound (AudioClip whichSound)
    {
        if (!disableOnce)
        {

            menuButtonController.audioSource.PlayOneShot(whichSound);

        }
        else
        {
            disableOnce = false;
        }

            
    }
}
