/*
 * Keeps the music on or off across sessions with a PlayerPrefs flag under "soundbool", where 0
 * means on and 1 means off. Start applies the stored flag. toggleAudiobool flips it, swaps which
 * of the two toggler images is shown, and plays or stops the AudioSource.
 */
using UnityEngine;

public class AudioSpur : MonoBehaviour
{
    public AudioSource m_AudioSource;
    public GameObject[] audioTogglerImg;

    void Start()
    {
        m_AudioSource = GetComponent<AudioSource>();
        // GetInt returns 0 for a missing key, so on a first run the music plays and the first
        // toggler image shows.
        if(getAudiobool() == 0)
        {
            audioTogglerImg[0].SetActive(true);
            audioTogglerImg[1].SetActive(false);
            m_AudioSource.Play();
        }
        else
        {
            audioTogglerImg[0].SetActive(false);
            audioTogglerImg[1].SetActive(true);
            m_AudioSource.Stop();
        }
    }

    void Update()
    {
    }
    public void setAudiobool(int audioBool) { 
        PlayerPrefs.SetInt("soundbool", audioBool);
    }
    public int getAudiobool() {
        return PlayerPrefs.GetInt("soundbool");
    }
    public void toggleAudiobool()
    {
        if (getAudiobool() == 1)
        {
            setAudiobool(0);
            audioTogglerImg[0].SetActive(true);
            audioTogglerImg[1].SetActive(false);
            m_AudioSource.Play();
        }
        else {
            setAudiobool(1);
            audioTogglerImg[0].SetActive(false);
            audioTogglerImg[1].SetActive(true);
            m_AudioSource.Stop();
        }
    }
}
