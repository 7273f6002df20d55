/*
 * Spins this object every frame. Once startTrail is set, it lengthens both trail renderers by 0.1
 * s every 10 s, and the player dies when the first trail's time lies strictly between 2.0 and 2.1.
 * The change and setTrail methods pick materials by index into trailMaterial.
 */
using UnityEngine;

public class Trai : MonoBehaviour
{
    public Material[] trailMaterial;
    public float Roate_Speed = 500;
    public TrailRenderer[] render;
    private float trailLength = 0.1f;
    float time;
    float timer = 10;

    public bool startTrail;
    /// <summary>
    /// Holds a copy of render[0].time and is separate from the private step trailLength.
    /// </summary>
    public float trailength;

    void Update()
    {


        transform.Rotate(Vector3.right * Roate_Speed);

        if (startTrail)
        {
            time += Time.deltaTime;

            if (time >= timer)
            {
                addTrailLength();
                time = 0;
            }

            trailength = render[0].time;

        }


        // Tested every frame, even while startTrail is false, and fires on each frame the copied
        // length stays inside that window.
        if (trailength > 2.0f && trailength < 2.1f)
        {
            playerStatesControl.intance.changeState(playerState.die);
            playBtnManager.intance.onTrailDie();
        }



    }

    public void changeSun()
    {

        render[0].material = trailMaterial[1];
        render[1].material = trailMaterial[1];

    }

    public void changeMoon()
    {
        render[0].material = trailMaterial[2];
        render[1].material = trailMaterial[2];
    }

    public void changeNight()
    {
        render[0].material = trailMaterial[0];
        render[1].material = trailMaterial[0];
    }

    public void setTrail(int first,int second)
    {
        render[0].material = trailMaterial[first];
        render[1].material = trailMaterial[second];
    }

    void addTrailLength()
    {
        render[0].time += trailLength;
        render[1].time += trailLength;
    }
}
