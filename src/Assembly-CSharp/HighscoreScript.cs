/*
 * Talks to an online leaderboard through HTTP GET requests. A score is added by a blocking request
 * built from the private code. The list is fetched at Awake by a coroutine using the public code,
 * split into Highscore entries and written line by line into the anzeige text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;

public class HighscoreScript : MonoBehaviour 
{
    public Text anzeige;

    const string privateCode = "YOUR_PRIVATE_CODE";
    const string publicCode = "YOUR_PUBLIC_CODE";
    public string webURL = "http://dreamlo.com/lb/";

    public Highscore[] highscoresList;

    void Awake()
    {
        DownloadHighscores();
    }
    public bool AddNewHighscore(string username, int score)
    {
        return UploadNewHighscore(username, score);
    }

    bool UploadNewHighscore(string username, int score)
    {
        bool res = false;
        UnityWebRequest www = UnityWebRequest.Get(webURL + privateCode + "/add/" + UnityWebRequest.EscapeURL(username) + "/" + score.ToString());
        www.Send();
        // Spins until the request finishes, so the frame waits for the upload. As a result,
        // SaveHighscore.save loads the next scene only after this call returns.
        while (!www.isDone) { }

        if(string.IsNullOrEmpty(www.error))
        {
            print ("Upload Successful");
            res = true;
        }
        else{
            print ("Error uploading: " + www.error);
            res = false;
        }
        return res;
    }

    public void DownloadHighscores()
    {
        // StartCoroutine with a string looks the method up by name, so renaming
        // DownloadHighscoresFromDatabase means changing this string too.
        StartCoroutine("DownloadHighscoresFromDatabase");
    }

    IEnumerator DownloadHighscoresFromDatabase()
    {
        UnityWebRequest www = UnityWebRequest.Get(webURL + publicCode + "/pipe/");
        yield return www.Send();

        if(string.IsNullOrEmpty(www.error))
        {
            FormatHighscores(www.downloadHandler.text);
        }
        else{
            print ("Error Downloading: " + www.error);
        }
    }

    void FormatHighscores(string textStream)
    {
        // The response holds one entry per line. Empty lines, such as the one after a trailing
        // newline, are dropped before the array is sized.
        string[] entries = textStream.Split (new char[] {'\n'}, StringSplitOptions.RemoveEmptyEntries);
        highscoresList = new Highscore[entries.Length];
        //text field leeren
        anzeige.text = "" ;
        for (int i = 0; i < entries.Length; i ++)
        {
            string[] entryInfo = entries[i].Split(new char[] {'|'}); //| für Trenner
            string username = entryInfo [0];
            // Field 1 must parse as an integer. A line such as "player|42" shows as "1 : player
            // (42)", while a line without '|' or with a non-numeric score throws.
            int score =  Int32.Parse(entryInfo [1]);
            highscoresList[i] = new Highscore(username, score);

            //textfeld
            anzeige.text += (i + 1).ToString() + " : " + highscoresList[i].username + " (" + highscoresList[i].score.ToString() + ")"; //Text erweitern
            anzeige.text += "\n";//zeilenumbruch
        }

    }

}

public struct Highscore
{

    public string username;
    public int score;

    public Highscore (string _username, int _score)
    {
        username = _username;
        score = _score;
    }
}
