/*
 * Runs a two-state glow loop that alternates between the small and big sprites without end. Each
 * state fetches its sprite renderer from here.
 */
using UnityEngine;

public class guangQuanStateControl : MonoBehaviour {

    public static guangQuanStateControl intance;

    private SpriteRenderer renderSmall;
    private SpriteRenderer renderBig;
    FSMControl<guangQuanState> guangQuanFSM = new FSMControl<guangQuanState>();

    private void Awake()
    {
        intance = this;
    }

	void Start () {
        // The renderers are found before addStates enters the small state, so getRenderSmall and
        // getRenderBig return them when the states ask.
        renderSmall = transform.Find("sunSmall").GetComponent<SpriteRenderer>();
        renderBig = transform.Find("sunMiddle").GetComponent<SpriteRenderer>();
        
        addStates();
	}

    private void addStates()
    {
        guangQuanSmall guangQuanSmall = new guangQuanSmall();
        guangQuanFSM.addState(guangQuanState.small,guangQuanSmall);

        guangQuanBig guangQuanBig = new guangQuanBig();
        guangQuanFSM.addState(guangQuanState.big, guangQuanBig);

        guangQuanFSM.changeState(guangQuanState.small);
    }
	
	void Update () {
        // Unlike the boss controllers, this ticks even while the player is dead.
        guangQuanFSM.nowState.state.Update();
	}

    public void changeState(guangQuanState state)
    {
        guangQuanFSM.changeState(state);
    }

    public SpriteRenderer getRenderSmall()
    {
        return renderSmall;
    }

    public SpriteRenderer getRenderBig()
    {
        return renderBig;
    }

}
