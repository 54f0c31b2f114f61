using UnityEngine;
using UnityEngine.SceneManagement;

public class EndgameScript : MonoBehaviour
{
    public GameObject ScoreHandlerContainer;
    /// <summary>
    /// Pausing first stops TrayBar's clock. The score is read before ScoreHandler is ended, then
    /// passed to the SaveHighscore scene through PlayerPrefs "score".
    /// </summary>
    public void GameEnded()
    {
        gameObject.GetComponent<openMenuScript>().setPausiert(true);
        int finalscore = ScoreHandlerContainer.GetComponent<ScoreHandler>().getScore();
        ScoreHandlerContainer.GetComponent<ScoreHandler>().GameEnded();
        PlayerPrefs.SetInt("score", finalscore);
        SceneManager.LoadScene("SaveHighscore");
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
}
