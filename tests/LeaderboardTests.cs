/*
 * Runs the game against a leaderboard server on a free local port, or against a port where nothing
 * listens, and checks what the Save and Highscores screens print: either the saved entries best
 * first or both the upload and download errors.
 */
using UnityEngine.UI;
using Xunit;

public class LeaderboardTests
{
    [Fact]
    public void SavedScoresAreListedBestFirstUnderTheTypedOrThePlaceholderName()
    {
        string server = "http://127.0.0.1:" + Player.FreePort() + "/";
        Leaderboard.Start(server);
        Player.Start(server + "lb/");
        // 288 seconds of play reach midnight and the save screen; no choice was made, so the score
        // is 0.
        Player.Do("click Play", "click Close", "wait 288");
        string placeholder = Player.Find<Text>("Placeholder").text;
        // Saved with nothing typed, the entry takes the name field's placeholder text.
        Assert.Contains("List: 1 : " + placeholder + " (0)", Player.Do("click Save"));
        Player.Do("click Back", "click Play", "click Close");
        Player.Do(Player.Right());
        Player.Do("wait 288", "type Name Fliegenfred");
        // The server keeps one best score per name and lists higher scores first, so the typed
        // name with 1 comes before the placeholder with 0.
        string list = "List: 1 : Fliegenfred (1)\n    2 : " + placeholder + " (0)";
        Assert.Contains(list, Player.Do("click Save"));
        Assert.Contains(list, Player.Do("click Back", "click Highscores"));
    }

    [Fact]
    public void WithoutTheServerSavePrintsTheUploadAndDownloadErrors()
    {
        Player.Start();
        // Player.Start without a URL points the game at a free port where nothing listens.
        Player.Do("click Play", "click Close", "wait 288");
        string saved = Player.Do("click Save");
        Assert.Contains("Error uploading", saved);
        Assert.Contains("Error Downloading", saved);
    }
}
