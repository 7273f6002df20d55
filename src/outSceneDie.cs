/*
 * Once startFollowPlayer is set, it follows the living player's x every frame and keeps its own y,
 * with z becoming 0.
 */
using UnityEngine;

public class outSceneDie : MonoBehaviour
{
    public bool startFollowPlayer;
    void Update()
    {
        if(startFollowPlayer   &&   (!playerStatesControl.intance.playerIsDie))
        {
            transform.position = new Vector3(playerStatesControl.intance.transform.position.x,transform.position.y); 
        }
    }
}
