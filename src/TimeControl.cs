using UnityEngine;

/// <summary>
/// Destroys its GameObject once timeLeft drops below zero.
/// </summary>
public class TimeControl : MonoBehaviour
{
    public float timeLeft;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {

        // Counts down in real seconds; a starting value of zero or less removes it on the first
        // frame.
        timeLeft -= Time.deltaTime;
        if (timeLeft < 0)
        {
           Destroy(this.gameObject);
        }


    }
}
