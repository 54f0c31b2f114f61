using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Data holder filled by Generator. The constructor always sets generated to true.
/// </summary>
public class Profile
{
    //Profile-Daten

    //Attribut-Set des Profils
    public List<string> attributes;

    //ist dieses Profil ein Match?
    public bool match;

    //name
    public string firstName;

    //wurde per Math generiert
    public bool generated;

    //bild
    public int profileImageId;

    //Hintergrundbild
    public int profileBackgroundId;

    public Profile(List<string> attributes, bool match, string firstName, int profileImageId, int profileBackgroundId)
    {
        // Stores the list reference, so later changes to the caller's list show here too.
        this.attributes = attributes;
        this.match = match;
        this.firstName = firstName;
        generated = true;
        this.profileImageId = profileImageId;
        this.profileBackgroundId = profileBackgroundId;
    }
}
