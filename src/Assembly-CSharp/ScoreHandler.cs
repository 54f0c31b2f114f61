/*
 * Scores swipe decisions and shows the score and combo. profileScript reports each swipe through
 * clicked, passing the profile and whether the heart was chosen. A right swipe adds the combo and
 * raises it; a wrong one subtracts 10 and resets the combo to 1. A good or bad clip plays unless
 * the shared sound flag is 1. Update rebuilds both labels each frame, and GameEnded stops further
 * scoring.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ScoreHandler : MonoBehaviour
{
    int score;
    public string prefixScore = "Score: ";
    public string prefixCombo = "Combo: ";
    public string suffixScore = "";
    public string suffixCombo = "x";
    public Text scoreText;
    public Text comboText;
    public AudioSource audioSource;
    public AudioClip clipGood;
    public AudioClip clipBad;
    public float volume = 0.5f;
    int combo = 1;
    string textScore;
    string textCombo;
    bool ended;
    public GameObject globalScriptsContainer;
    // Start is called before the first frame update
    void Start()
    {
        textScore = prefixScore + score.ToString() + suffixScore;
        textCombo = prefixCombo + combo.ToString() + suffixCombo;
    }

    // Update is called once per frame
    void Update()
    {
        textScore = prefixScore + score.ToString() + suffixScore;
        textCombo = prefixCombo + combo.ToString() + suffixCombo;
        scoreText.text = textScore;
        comboText.text = textCombo;
    }

    // Public function to check for a Match Event
    public void clicked(Profile profile, bool hearth)
    {
        if (!ended)
        {
            // The four checks use non-short-circuit & on two bools, so exactly one branch runs per
            // call. A heart on a match, or a rejection of a non-match, counts as right.
            if (profile.match == true & hearth == true)
            {
                RightLike(profile);
            }
            if (profile.match == false & hearth == false)
            {
                RightUnlike(profile);
            }
            if (profile.match == true & hearth == false)
            {
                WrongLike(profile);
            }
            if (profile.match == false & hearth == true)
            {
                WrongUnlike(profile);
            }
        }
    }
    public void setCombo(int newCombo)
    {
        if (newCombo >= 0)
        {
            combo = newCombo;
        }
    }
    void RightLike(Profile profile)
    {
        // Example: score 10 with combo 3 becomes 13 with combo 4; a wrong swipe next gives 3 and
        // combo 1.
        setScore(score + combo);
        setCombo(combo + 1);
        // Flag value 1 is the off state that AudioSpur sets, so sound effects follow the music
        // toggle.
        if (globalScriptsContainer.GetComponent<AudioSpur>().getAudiobool() != 1)
            audioSource.PlayOneShot(clipGood, volume);
    }
    void RightUnlike(Profile profile)
    {
        setScore(score + combo);
        setCombo(combo + 1);
        if (globalScriptsContainer.GetComponent<AudioSpur>().getAudiobool() != 1)
            audioSource.PlayOneShot(clipGood, volume);
    }
    void WrongLike(Profile profile)
    {
        // setScore clamps at zero, so a wrong swipe at score 4 leaves 0 rather than -6.
        setScore(score - 10);
        setCombo(1);
        if (globalScriptsContainer.GetComponent<AudioSpur>().getAudiobool() != 1)
            audioSource.PlayOneShot(clipBad, volume);
    }
    void WrongUnlike(Profile profile)
    {
        setScore(score - 10);
        setCombo(1);
        if (globalScriptsContainer.GetComponent<AudioSpur>().getAudiobool() != 1)
            audioSource.PlayOneShot(clipBad, volume);
    }
    public int getScore()
    {
        return score;
    }

    void setScore(int newScore)
    {
        if (newScore > 0)
        {
            score = newScore;
        }
        else
        {
            score = 0;
        }
    }

    public void GameEnded()
    {
        // Once this is set, clicked ignores every call for the rest of this object's life.
        ended = true;
    }
}
