/*
 * When the player enters this trigger, startGunShi is set on the linked gunShi.
 */
using UnityEngine;

public class startGunShi : MonoBehaviour
{
    public gunShi gunshi;
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag =="Player")
        {
            gunshi.startGunShi = true;
        }
    }
}
