using UnityEngine;

/// <summary>
/// Holds only unused fields; it has no behaviour.
/// </summary>
public class RestartLevel : MonoBehaviour
{

    private int Jutsu;
    private int Pergaminos;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
