/*
 * Fades the Image in and back out by using timer as alpha: it rises to 1.5 over 1.5 s, falls back
 * to 0, and then the object deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class bossImage : MonoBehaviour
{
    float timer;
    Image image;

    bool show;

    // Use this for initialization
    void Start()
    {
        image = GetComponent<Image>();
    }

    void Update()
    {

        if (show == false)
        {
            timer += Time.deltaTime;
            if (timer >= 1.5f)
            {
                show = true;
            }
        }
        else
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                // show and timer are back at their starting values, so enabling the object again
                // replays the fade.
                show = false;
                gameObject.SetActive(false);
            }
        }

        image.color = new Color(255, 255, 255, timer);

    }


}
