/*
 * Logs the match flag of eleven random profiles at Start, to show how often Generator marks a
 * profile as a match. The first, unlogged call makes sure the player profile exists and throws its
 * result away.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Generator.GetRandomProfile(false);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
        Debug.Log(Generator.GetRandomProfile(false).match);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
}
