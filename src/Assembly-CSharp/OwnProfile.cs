/*
 * Shows the player's own profile panel. On Start it draws a fresh player profile from Generator,
 * then fills in the name, the attribute lines and two sprites taken from the profile template's
 * arrays. The shown age starts at 18 and rises one year per real second. onClickOpen and
 * onClickClose switch visibility between this panel and defaultButtons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class OwnProfile : MonoBehaviour
{
    public GameObject profileTemplate;
    public GameObject defaultButtons;
    public GameObject backgoundImage;
    public GameObject profileImage;
    public Text Firstame;
    public Text attributes;
    Profile ownProfile;

    Sprite[] profileBackgrounds;
    Sprite[] profileImages;
    float alter = 18;
    
    void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        // Clearing the cache first means each start of this panel draws a new player profile,
        // which Generator's later match checks compare against.
        Generator.forceNewOwnprofile();
        defaultButtons.SetActive(false);
        ownProfile = Generator.GetPlayerProfile();
        Firstame.text = ownProfile.firstName + ", " + ((int)alter).ToString();
        setAtributes();
        profileBackgrounds = profileTemplate.GetComponent<profileScript>().profileBackgrounds;
        profileImages = profileTemplate.GetComponent<profileScript>().profileImages;
        setImage(profileImage, profileImages[ownProfile.profileImageId]);
        setImage(backgoundImage, profileBackgrounds[ownProfile.profileBackgroundId]);
    }
    void setAtributes() {
        string attributesNew = "";
        ownProfile.attributes.ForEach(delegate (string attr) {
            attributesNew += "-" + attr + "\n";
        });
        attributes.text = attributesNew;
    }
    public void onClickOpen() {
        defaultButtons.SetActive(false);
        gameObject.SetActive(true);
    }
    public void onClickClose() {
        defaultButtons.SetActive(true);
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        // Age is a float so that fractional frame times add up; it is cast to int only for
        // display.
        alter += Time.deltaTime;
        Firstame.text = ownProfile.firstName + ", " + ((int)alter).ToString();
    }
    public void setImage(GameObject imageContainer, Sprite newImage)
    {
        imageContainer.GetComponent<Image>().sprite = newImage;
    }
}
