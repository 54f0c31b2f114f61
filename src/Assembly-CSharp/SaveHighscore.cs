using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SaveHighscore : MonoBehaviour
{
    public Text einleitungsText;
    public Text inputPlaceHolder;
    public Text inputText;
    int score;
    // Start is called before the first frame update
    void Start()
    {
        score = PlayerPrefs.GetInt("score");
        updateEinleitungsText();
    }
    public void updateEinleitungsText() {
        string einleitungsSatz = "Herzlichen Glückwunsch!\n Es wurden "+ score + " Eier befruchtet!\n Gib einen Namen an, um deine Punktzahl zu speichern";
        // A random generated name becomes the placeholder. Passing false also creates a player
        // profile if none exists yet.
        inputPlaceHolder.text = Generator.GetRandomProfile(false).firstName;
        einleitungsText.text = einleitungsSatz;
    }
    public void save() {
        //wenn kein name angegegebn wird, dann wird der placeholder gespeichert
        string savename = inputPlaceHolder.text;
        // An empty input falls back to the placeholder, so a blank field still submits a generated
        // name.
        if (inputText.text != "") {
            savename = inputText.text;
        }
        gameObject.GetComponent<HighscoreScript>().AddNewHighscore(savename,score);
        SceneManager.LoadScene("HighscoreScene");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
}
