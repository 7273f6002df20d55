/*
 * Declares the Start, Update and Exit hooks that every implementing state must provide.
 */
using UnityEngine;

public interface IState
{
    void Start();
    void Update();
    void Exit();
}
