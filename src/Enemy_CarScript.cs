/*
 * Removes this car once it trails the "Main Camera" by more than 200 units along z when tagged
 * "trainpattern", or by more than 150 otherwise.
 */
using UnityEngine;
using DG.Tweening;

public class Enemy_CarScript : MonoBehaviour
{
    public static int enemySpeed = 10;

    GameObject camera2d;
    bool loopOnce;
    string tagName;

    void Start()
    {
        camera2d = GameObject.Find("Main Camera");
        // The tag is read only once here, so a later tag change does not switch the distance.
        tagName = gameObject.tag;
    }

    void LateUpdate()
    {
        if (tagName == "trainpattern")
        {
            // For example, with the camera at z 500, a train at z 299 is destroyed.
            if (transform.position.z < camera2d.transform.position.z - 200)
            {
                Destroy(this.gameObject);
            }
        }
        else
        {
            if (transform.position.z < camera2d.transform.position.z - 150)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
