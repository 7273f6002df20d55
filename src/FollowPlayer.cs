/*
 * Starts this object 3.5 units above the player, then each LateUpdate follows the player's x only,
 * keeping its own height and a z of 0.
 */
using UnityEngine;



public class FollowPlayer : MonoBehaviour
{

    void Start()
    {
        transform.position = new Vector3(playerStatesControl.intance.transform.position.x, playerStatesControl.intance.transform.position.y + 3.5f, 0);
    }
    void LateUpdate()
    {
        transform.position = new Vector3(playerStatesControl.intance.transform.position.x, transform.position.y, 0);
    }
}
