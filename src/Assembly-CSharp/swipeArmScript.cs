/*
 * Swings a UI arm once activateSwipe is called with "left" or "right". Each frame, Update rotates
 * the arm about z at speed degrees per second, positive for left and negative for right, until the
 * rotation passes over to the opposite side.
 */
using UnityEngine;

public class swipeArmScript : MonoBehaviour
{
    bool animateArmIsActive = false;
    string swipearmDirection = "";
    RectTransform rectTrans;
    public float speed = 800;
    float nowRotation = 0f;

    // Start is called before the first frame update
    void Start()
    {
        rectTrans = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (animateArmIsActive)
        {
            swipeArm(swipearmDirection);
        }
    }
    void swipeArm(string direction)
    {
        int swipeIndex = 0;
        if (direction == "left")
        {
            swipeIndex = 1;
        }
        else if (direction == "right")
        {
            swipeIndex = -1;
        }
        rectTrans.Rotate(new Vector3(0f, 0f, swipeIndex * speed * Time.deltaTime));
        // rotation.z is the quaternion's z component, not an angle. The first non-zero value after
        // a step marks the starting side. Motion stops once z goes beyond 0.8 on the other side,
        // and nowRotation is then reset so the next swipe samples it again.
        if (nowRotation == 0)
        {
            nowRotation = rectTrans.rotation.z;
        }
        if (nowRotation < 0 && rectTrans.rotation.z > 0.8)
        {
            animateArmIsActive = false;
            nowRotation = 0;
        }
        if (nowRotation > 0 && rectTrans.rotation.z < -0.8)
        {
            animateArmIsActive = false;
            nowRotation = 0;
        }
    }
    // Hookup function on button you wish to assign the clicked method.
    public void activateSwipe(string direction) {
        swipearmDirection = direction;
        animateArmIsActive = true;
    }
}
