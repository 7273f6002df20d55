/*
 * Large glow state: fades its red sprite in over one second and out over the next, then hands over
 * to the small state.
 */
using UnityEngine;

public class guangQuanBig : IState
{
    private SpriteRenderer render;
    private float time;
    private float timer = 1;

    public void Start()
    {
        if (render == null)
        {
            render = guangQuanStateControl.intance.getRenderBig();
        }
        render.gameObject.SetActive(true);
        render.color= new Color(1,0,0,0);

        timer = 1;
        time = 0;
    }

    public void Update()
    {
        time += Time.deltaTime;
        // Once time reaches 1, this alpha goes above 1, but the line below overwrites it in the
        // same frame.
        render.color=new Color(1,0,0,time);
        if (time >=1)
        {
            timer -= Time.deltaTime;
            render.color = new Color(1,0,0,timer);
            if (timer<=0)
            {
                guangQuanStateControl.intance.changeState(guangQuanState.small);
            }
        }
    }

    public void Exit()
    {
        render.gameObject.SetActive(false);
    }
}
