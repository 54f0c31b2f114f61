using UnityEngine;

// gemeinsames Script, das auf Objekten liegt, die an und aus sein sollen, wenn angeklickt wird.
public class openMenuScript : MonoBehaviour //scriptname muss gleich dateiname sein
{

    /// <summary>
    /// Also set directly by EndgameScript, and read by TrayBar to stop the clock.
    /// </summary>
    public bool pausiert;
    public GameObject popupmenu; // hier wird das GameObject popupmenu reingeladen (in der Engine)
    // Start is called before the first frame update
    void Start()
    {
        // hier wird das GameObject popupmenu deaktiviert.
        // setActive()sets the local active state of this GameObject.
        popupmenu.gameObject.SetActive(false); // gameObject ist selbstreferenz - hier wird das GO popupmenu deaktiviert
    }

    // Update is called once per frame
    void Update()
    {
        //Input.GetKeyDown zeigt an dass key taste gedrückt wurde
        if (Input.GetKeyDown("escape")|| Input.GetKeyDown("pause"))
        {
            Debug.Log("Pause gedrückt");
            // Escape or Pause toggles between showing and hiding popupmenu.
            if (pausiert)
            {
                resumeGame();
            }
            else
            {
                pauseGame();
            }
        }
    }

    //methode pausieren macht popup menu sichtbar möglich, wenn public 
    public void resumeGame()
    {
        pausiert = false;
        popupmenu.gameObject.SetActive(false);
    }

    public void pauseGame()
    {
        popupmenu.gameObject.SetActive(true);
        pausiert = true;
    }
    /// <summary>
    /// Changes only the flag and leaves the popup's visibility as it is.
    /// </summary>
    public void setPausiert(bool value) {
        pausiert = value;
    }
    public bool isPausiert() {
        return pausiert;
    }
}
