/*
 * When the player touches this trigger, its parent scene segment is reset and hidden, and in
 * endless mode the next segment is requested.
 */
using UnityEngine;

public class hideTriggerScene : MonoBehaviour
{
     void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag=="Player")
        {
            transform.parent.GetComponent<envStatesControl>().reSetScene();
            transform.parent.gameObject.SetActive(false);
            if(gameManager.intance.GameType == gameType.noEnd)
            {
                envCreateControl.intance.createScenePrefabNoEnd();
            }
        }
    }
}
