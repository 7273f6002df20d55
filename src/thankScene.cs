/*
 * Exposes a public exit method that quits the application, callable from UI events.
 */
using UnityEngine;

public class thankScene : MonoBehaviour
{
    public void exit()
    {
        Application.Quit();
    }
}
