/*
 * Small glow state, the mirror of the large one: a one-second red fade-in, a one-second fade-out,
 * then a switch to the big state.
 */
using UnityEngine;

public class guangQuanSmall : IState
{
    private SpriteRenderer render;
    private float time;
    private float timer = 1;

    public void Start()
    {
        // The renderer is fetched once, on first entry, and kept for later entries, while the
        // counters are reset on every entry.
        if (render==null)
        {
            render = guangQuanStateControl.intance.getRenderSmall();
        }
        render.gameObject.SetActive(true);
        render.color= new Color(1,0,0,0);

        timer = 1;
        time = 0;
    }

    public void Update()
    {
        time += Time.deltaTime;
        render.color=new Color(1,0,0,time);
        if (time >= 1)
        {
            timer -= Time.deltaTime;
            render.color = new Color(1,0,0,timer);
            if (timer <= 0)
            {
                guangQuanStateControl.intance.changeState(guangQuanState.big);
            }
        }
    }

    public void Exit()
    {
        render.gameObject.SetActive(false);
    }

}
