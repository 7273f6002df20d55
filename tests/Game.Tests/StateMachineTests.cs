/*
 * Tests the generic state machine using the halo states of the sun boss. A real halo object is
 * built first so that each state's enter and exit act on live sprite children. The tests check
 * what changeState does: it exits the current state and keeps it as lastState, then enters the new
 * one. They also check that adding a key twice keeps the later state and that an unregistered key
 * throws.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StateMachineTests
{
    // A halo object as the sun boss carries it, running on the engine.
    static guangQuanStateControl halo()
    {
        Play.menu();
        GameObject go = new GameObject("sencondGuang");
        foreach (string name in new[] { "sunSmall", "sunMiddle" })
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(go.transform, false);
            child.AddComponent<SpriteRenderer>();
            // The children start inactive, so any child a state switches on shows that the state
            // has run.
            child.SetActive(false);
        }
        guangQuanStateControl control = go.AddComponent<guangQuanStateControl>();
        // One frame runs the control's startup before any state reaches it.
        Engine.frame();
        return control;
    }

    [Fact]
    public void changeStateExitsTheOldStateKeepsItAndStartsTheNewOne()
    {
        guangQuanStateControl control = halo();
        var fsm = new FSMControl<guangQuanState>();
        fsm.addState(guangQuanState.small, new guangQuanSmall());
        fsm.addState(guangQuanState.big, new guangQuanBig());

        fsm.changeState(guangQuanState.small);
        // The first change has no earlier state to exit or record.
        Assert.Null(fsm.lastState);
        Assert.True(control.getRenderSmall().gameObject.activeSelf);

        fsm.changeState(guangQuanState.big);
        Assert.Equal(guangQuanState.small, fsm.lastState.stateType);
        Assert.Equal(guangQuanState.big, fsm.nowState.stateType);
        Assert.False(control.getRenderSmall().gameObject.activeSelf);
        Assert.True(control.getRenderBig().gameObject.activeSelf);
    }

    [Fact]
    public void aStateAddedAgainReplacesTheFirstAndAnUnknownOneThrows()
    {
        // The halo is built but not kept; entering the small state still acts on it.
        halo();
        var fsm = new FSMControl<guangQuanState>();
        var first = new guangQuanSmall();
        var second = new guangQuanSmall();
        fsm.addState(guangQuanState.small, first);
        fsm.addState(guangQuanState.small, second);

        fsm.changeState(guangQuanState.small);
        Assert.Same(second, fsm.nowState.state);
        // The big state was never added, so looking it up fails.
        Assert.Throws<KeyNotFoundException>(() => fsm.changeState(guangQuanState.big));
    }
}
