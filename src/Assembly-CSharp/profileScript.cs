/*
 * Drives one swipeable profile card. Start draws a random profile from Generator, fills the card
 * and grows it from zero scale. A swipe button reports the decision to ScoreHandler at once and
 * starts a sideways slide. Once the card passes the edge threshold, it spawns a replacement from
 * targetProfilePrefab at its own resting position and scale, then destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class profileScript : MonoBehaviour
{
    //UI-Elemente
    public Text profileInhalt;
    public Text profileName;
    public Sprite[] profileImages;
    public Sprite[] profileBackgrounds;
    public GameObject profileImageContainer;
    public GameObject profileBackgroundContainer;
    public GameObject ablehnen;
    public GameObject annehmen;
    public GameObject scores;
    public GameObject targetProfilePrefab;

    
    //Profil-Attribute
    string firstName = "";
    int profileImageID;
    int profileBackgroundID;
    List<string> attributes;
    //betrifft Animationen
    bool isInAnimationLeft;
    bool isInAnimationRight;
    bool isInAnimationScale;
    public float updateSpeedSwipe = 15f;
    public float updateSpeedScale = 0.2f;
    Vector3 pos;
    Vector3 scale;
    float alter;
    string test;
    Profile myProfileGenerated;
    void Start()
    {
        // The whole Profile is kept in myProfileGenerated because ScoreHandler reads its match
        // flag when the card is swiped.
        Profile myProfile = Generator.GetRandomProfile(false);
        myProfileGenerated = myProfile;
        firstName = myProfile.firstName;
        attributes = myProfile.attributes;
        profileImageID = myProfile.profileImageId;
        profileBackgroundID = myProfile.profileBackgroundId;
        setAllData();
        // Resting position and scale are recorded before the card is shrunk to zero, so the
        // replacement can be placed where this card appeared.
        pos = transform.position;
        scale = transform.localScale;
        transform.localScale = new Vector3(0f,0f,0f);
        scaleAnimation();
        alter = 18;
    }
    public void addListeners() {
        ablehnen.GetComponent<Button>().onClick.AddListener(swipeLeftAnimation);
        annehmen.GetComponent<Button>().onClick.AddListener(swipeRightAnimation);
    }
    // Update is called once per frame
    void Update()
    {
        //wischanimation links
        if (isInAnimationLeft)
        {
            // Moves left by updateSpeedSwipe units per second until x is at most 100, then
            // replaces itself. The right swipe mirrors this up to x 1000.
            if (transform.position.x > 100)
            {
                setTransformX(transform.position.x - (updateSpeedSwipe * Time.deltaTime));
            }
            else
            {
                isInAnimationLeft = false;
                createNewAndDestroySelf();
            }
        }
        //wischanimation rechts
        if(isInAnimationRight)
        {
            if (transform.position.x < 1000)
            {
                setTransformX(transform.position.x + updateSpeedSwipe * Time.deltaTime);
            }
            else
            {
                isInAnimationRight = false;
                createNewAndDestroySelf();
            }
        }

        //scale animation to 1
        if (isInAnimationScale) {
            
            // Grows by updateSpeedScale per second, so at 0.2 it takes about five seconds from
            // zero. The first step past 1 snaps back to exactly 1 and ends the animation.
            if (transform.localScale.x <= 1)
            {
                float newScale = transform.localScale.x + updateSpeedScale * Time.deltaTime;
                transform.localScale = new Vector3(newScale, newScale, newScale);
            }
            else
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
                isInAnimationScale = false;
            }
        }
        // Age starts at 18 in Start and is cast to int for display, rewriting the name label every
        // frame.
        alter += Time.deltaTime;
        setName(firstName+", "+((int)alter).ToString());


    }
    void createNewAndDestroySelf()
    {
        GameObject Target = Instantiate(targetProfilePrefab, new Vector3(0, 0, 0), Quaternion.identity);
        // Taking the same parent, with world position kept, puts the new card in this card's
        // container. As the first sibling it renders behind the other children, beneath the card
        // that is sliding away.
        Target.transform.SetParent(gameObject.transform.parent, true);
        Target.transform.SetAsFirstSibling();
        // The new card's Start runs later and reads this position and scale as its own resting
        // values, so both must be set here first.
        Target.transform.position = new Vector3(pos.x,pos.y, 0f);
        Target.transform.localScale = new Vector3(scale.x, scale.y, scale.z);
        // Wires the ablehnen and annehmen buttons to the new card's swipe methods, so the next
        // press acts on it.
        Target.GetComponent<profileScript>().addListeners();
        Destroy(gameObject);
    }
    public void setAllData()
    {
        string attributesNew = "";
        attributes.ForEach(delegate (string attr)
        {
            attributesNew += "-"+attr + "\n";
        });
        setName(firstName + ", " + ((int)alter).ToString());
        setInhalt(attributesNew);
        setImage(profileImageContainer, profileImages[profileImageID]);
        setImage(profileBackgroundContainer, profileBackgrounds[profileBackgroundID]);
    }


    public void swipeLeftAnimation()
    {
        // Ignores presses while a slide is running, so each card is scored only once.
        if (isInAnimationLeft || isInAnimationRight) return;
        Debug.Log("swipeLeft");
        isInAnimationLeft = true;
        // Scoring happens at the press, before the slide ends; false marks a rejection, and
        // swipeRightAnimation passes true for a heart.
        scores.GetComponent<ScoreHandler>().clicked(myProfileGenerated, false);
    }
    public void swipeRightAnimation()
    {
        if (isInAnimationLeft || isInAnimationRight) return;
        Debug.Log("swipeRight");
        isInAnimationRight = true;
        scores.GetComponent<ScoreHandler>().clicked(myProfileGenerated, true);
    }
    public void scaleAnimation() {
        isInAnimationScale = true;
    }
    public void setTransformX(float x)
    {
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    public void setName(string newName)
    {
        profileName.text = newName;
    }
    public void setInhalt(string newInhalt)
    {
        profileInhalt.text = newInhalt;
    }
    public void setImage(GameObject imageContainer, Sprite newImage) {
        imageContainer.GetComponent<Image>().sprite = newImage;
    }
}
