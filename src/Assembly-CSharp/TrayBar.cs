/*
 * Runs the in-game clock in the tray bar while the shared openMenuScript reports no pause. Each
 * frame advances game minutes by real time times timeSpeed and redraws HH:MM. From hour 22 the
 * clock turns red and the AudioSource mute follows the sound flag. From 23 it blinks every half
 * second, and at 24 EndgameScript.GameEnded ends the round.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrayBar : MonoBehaviour
{
    float minute = 0.0f;
    float hour = 0.0f;
    public int timeSpeed = 5;
    string minuteString = "0";
    string hourString = "0";
    bool red = false;
    bool blink = false;
    bool blinkstate = true;
    float elapsedBlink = 0.0f;

    public GameObject globalScriptsContainer; 
    
    public Text clock;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (!globalScriptsContainer.GetComponent<openMenuScript>().isPausiert())
        {
            IncreaseTime(Time.deltaTime);
            drawTime();
            clock.text = hourString + ":" + minuteString;
            if (blink)
            {
                elapsedBlink = elapsedBlink + Time.deltaTime;
                if (elapsedBlink >= 0.5f)
                {
                    // Keeping the remainder instead of resetting to zero holds the blink period at
                    // 0.5 s despite uneven frame times.
                    elapsedBlink %= 0.5f;
                    clock.gameObject.SetActive(!blinkstate);
                    blinkstate = !blinkstate;
                }
            }
            if (red)
            {
                clock.color = Color.red;
            }
        }
    }
    // Public function to increase the time
    public void IncreaseTime(float elapsed)
    {
        // With timeSpeed 5, one real second is five game minutes, so a game hour takes 12 seconds
        // and a full day 288. At most one hour is carried per call, and the modulo keeps the
        // leftover minutes.
        minute = minute + (elapsed * timeSpeed);
        if (minute >= 60.0f)
        {
            minute %= 60.0f;
            hour += 1.0f;
        }

        //ab 23 Uhr blinken
        if (hour >=  23)
        {
            blink = true;
        }
        //ab 22 Uhr rot
        if (hour >= 22)
        {
            if (globalScriptsContainer.GetComponent<AudioSpur>().getAudiobool() == 1)
            {
                gameObject.GetComponent<AudioSource>().mute = true;
            }
            else {
                gameObject.GetComponent<AudioSource>().mute = false;
            }
            red = true;
        }
        //ab 24 Uhr spielende
        if (hour >= 24)
        {
            globalScriptsContainer.GetComponent<EndgameScript>().GameEnded();
            hour = 0.0f;
        }

    }

    // Function to translate the digits for the Time into something usable (h/m)
    private void drawTime()
    {
        // Pads both parts to two digits from the truncated values, so hour 9.7 and minute 5.3 show
        // as 09:05.
        if (hour < 10)
        {
            hourString = "0" + ((int)hour).ToString();
        }
        else
        {
            hourString = ((int)hour).ToString();
        }
        if (minute < 10)
        {
            minuteString = "0" + ((int)minute).ToString();
        }
        else
        {
            minuteString = ((int)minute).ToString();
        }
    }
}
