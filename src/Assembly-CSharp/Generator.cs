/*
 * Builds random dating profiles from fixed pools of attributes and names, and judges each one
 * against a cached player profile. GetRandomProfile first makes sure the player profile exists,
 * which it draws through the same method with player set to true. It then picks five distinct
 * attributes, a name, and image and background indexes. A profile is marked a match when it shares
 * at least two attributes with the player. forceNewOwnprofile clears the cache, so the next
 * request draws a new player profile.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Generator
{
    //settings
    static int attributeAnzahl = 5;
    static int anzProfileImages = 15;
    static int anzProfileBackground = 4;
    static int matchCountForPositive = 2;

    //data
    static List<string> attributes = new List<string>{"Raucher","Ephemera vulgata","Ephemera danica","Kotnascher","War mal in der Politik","Wohnt in einer Gegend","CRAZYYYY","Monogamisch","Polygamisch","sportlich","wunderlich",
    "Lässig","steht auf lange Strandspaziergänge", "hat Angst im Dunkeln","Fußballfan","lieblings Blutgruppe: A+","immer auf Achse",
    "frech aber lieb", "Liebe ein gutes Buch","pics auf onlyflys ;)"};
    /// <summary>
    /// Names are picked uniformly by index, so a name that appears twice in this list comes up
    /// twice as often.
    /// </summary>
    static List<string> names = new List<string>{ "Carla", "Carolibe", "Carola", "Charlotta", "Mara", "Jasmine", "Mercedes", "Merle", "Madelaine", "Emma", "Chantale",
        "Sabine", "Brigitte", "Jaqueline", "Sabrina", "Barbette", "Angeqlique", "Diana", "Adele", "Evelyn", "Bella", "Susanne", "Swantje",
        "Helga", "Anke", "Hedwig", "Birgitt", "Mira", "Emilia", "Hannah", "Mia", "Marie", "Lina", "Ella", "Ursula", "Theresa", "Adelheid",
        "Brunhilde", "Helga", "Margit", "Fatima", "Dunja", "Ava", "Herta", "Rahni", "Olga", "Helena", "Pina", "Bärbel", "Ulrike",
        "Konstanze", "Silke", "Felicitas", "Loretta", "Ludmilla", "Philippa", "Kunibert", "Karl-Heinz", "Kai", "Dieter", "Dario",
        "MC Made", "Marlo", "Joe", "Joda", "Daniele", "Peter", "Ben", "Billy", "Cedric", "Jeremy", "Giovanni", "Kevin", "Joel", "Georg",
        "Juri", "Detlef", "Marvin", "Dietmar", "Jochen", "Jürgen", "Winnie", "Werner", "Helmut", "Hans Werner", "Justin", "Jake", "Udo",
        "Olaf", "Oswald", "Matteo", "Finn", "Noah", "Paul", "Hendrik", "Thomas", "Tommy", "Penny", "Denny", "Daniel", "Fliegix", "Elias",
        "Leopold", "Magnus", "David", "Theo", "Leon", "Leopold", "Magnus", "Luigi", "Robin", "Maya", "Simon", "Rolf", "Igor", "Ali", "Adele",
        "Ivan", "Henry", "Bruno", "Anton", "Egon", "Len", "Boris", "Emil", "Alfred", "Tim", "Oswald", "Noah", "Dr. Baxter Stockman", "Jeff Goldblum",
        "Seth Brundle", "Eric Stoltz", "Jürgen Fliege", "Martin Brundle", "Marty McFly", "Beelzebub" };
    /// <summary>
    /// Null until it is first requested, and null again after forceNewOwnprofile.
    /// </summary>
    static Profile playerProfile;
    static List<string> matchingAttributes = new List<string>(); 
    static List<string> noneMatchingAttributes = new List<string>();

    /// <summary>
    /// Draws attributeAnzahl distinct attributes by rejection: a repeated draw is retried until it
    /// is new. The pool must hold at least that many distinct entries, or the inner loop never
    /// ends.
    /// </summary>
    public static List<string> GetAttributeSet()
    {
        List<string> attributeSet = new List<string>();
        for (int i=0; i<attributeAnzahl; ++i)
        {
            string attribute = RandomAttribute();
            while (attributeSet.Contains(attribute)) {
                attribute = RandomAttribute();
            }
            attributeSet.Add(attribute);
        }
        return attributeSet;
    }
    public static void forceNewOwnprofile() {
        playerProfile = null;
    }
    public static Profile GetPlayerProfile() {
        if (playerProfile == null) { 
            GeneratePlayerProfile();
        }
        return playerProfile;
    }
    /// <summary>
    /// With player true the match check is skipped and match stays false. This lets
    /// GeneratePlayerProfile draw the player profile without coming back into its own generation
    /// branch.
    /// </summary>
    public static Profile GetRandomProfile(bool player = false)
    {
        if (playerProfile == null && !player)
        {
            GeneratePlayerProfile();
        }
        List<string> attributeSet = GetAttributeSet();
        bool match = false;
        // Example: player attributes {A, B, C, D, E} and drawn set {B, E, X, Y, Z} share two,
        // which reaches matchCountForPositive, so match is true; with only one shared it stays
        // false.
        if (!player && GetMatchCount(playerProfile.attributes, attributeSet) >= matchCountForPositive) {
            match = true;
        }
        string firstName = GetName();
        // Random.Range with int bounds excludes the maximum, so image ids run 0 to 14 and
        // background ids 0 to 3. The sprite arrays indexed by them must be at least that long.
        int profileImageId = RandomMaxInt(anzProfileImages);
        int profileBackgroundId = RandomMaxInt(anzProfileBackground);
        return new Profile(attributeSet, match, firstName, profileImageId, profileBackgroundId);
    }
    private static string GetName()
    {
        int nameIndex = Random.Range(0, names.Count);
        return names[nameIndex];
    }
    private static bool RandomBool()
    {
        return (Random.Range(0, 2) == 0)? true : false;
    }
    private static string RandomAttribute()
    {
        int attributeIndex = Random.Range(0, attributes.Count);
        return attributes[attributeIndex];
    }
    private static int RandomMaxInt(int maxRange)
    {
        return Random.Range(0, maxRange);
    }
    private static void GeneratePlayerProfile()
    {
        // matchingAttributes refers to the same list object as the player's attributes.
        // noneMatchingAttributes gets every pool attribute outside that list.
        playerProfile = GetRandomProfile(true);
        matchingAttributes = playerProfile.attributes;
        noneMatchingAttributes = SubstractLists(attributes, matchingAttributes);
    }
    /// <summary>
    /// Counts the player attributes found in the other list. Both lists come from GetAttributeSet
    /// and hold distinct entries, so the result lies between 0 and 5.
    /// </summary>
    private static int GetMatchCount(List<string> playerAtributes, List<string> profileAtributes) {
        int count = 0;
        playerAtributes.ForEach(delegate (string attr) {
            if (profileAtributes.Contains(attr)) {
                ++count;
            }
        });
        return count;
    }
    /// <summary>
    /// Keeps the order of minuend and drops each entry that subtrahend contains.
    /// </summary>
    private static List<string> SubstractLists(List<string> minuend, List<string> subtrahend) {
        List<string> differenz = new List<string>();
        minuend.ForEach(delegate (string attr) {
            if (!subtrahend.Contains(attr)) {
                differenz.Add(attr);
            }
        });
        return differenz;
    }
}
