/*
 * Generic state machine keyed by a label type. States are registered once in a dictionary.
 * changeState exits the current state, keeps it as lastState, wraps the new state with its label
 * and starts it. onUpdate forwards each tick to the current state only.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 状态，一个状态包含一个枚举，一个状态基类
/// </summary>
/// <typeparam name="TLable"> 枚举 </typeparam>
public class State<TLable>
{
    public TLable stateType;
    public IState state;

    //结构：状态类型，状态
    public State(TLable lab, IState state)
        {
            this.stateType = lab;
            this.state = state;
        }
}

/// <summary>
/// 状态机控制，持有一个字典，用于管理每一个状态，持有上一个状态和当下的状态。
/// <typeparam name="TLable">充当状态中的枚举</typeparam>
/// </summary>
public sealed class FSMControl<TLable>
{
    public State<TLable> lastState;//上一个状态
    public State<TLable> nowState;//当前状态
    public Dictionary<TLable,IState> stateDict = new Dictionary<TLable, IState>();//状态机里面的字典持有状态，

    public void addState(TLable lable,IState state)//添加状态到字典
    {
        // The indexer overwrites, so registering a label again replaces the earlier state instead
        // of throwing.
        stateDict[lable] = state;
    }

    //改变状态，传入改变的状态枚举，新状态结构体创建，新状态启动方法；
    public void changeState(TLable lable)
    {
        if(nowState!=null)
        {
            nowState.state.Exit();
            // lastState is only updated when a state was active, so the first change leaves it as
            // it was.
            this.lastState = this.nowState;
        }
        // Indexing throws KeyNotFoundException for a label that was never added, so the warning
        // only covers a label registered with null.
        if(stateDict[lable]!=null)
        {
            nowState = new State<TLable>(lable,stateDict[lable]);
            nowState.state.Start();
        }
        else
        {
            Debug.LogWarning("没有对应要改变的状态！！");
        }
    }

    //公共更新方法，让状态机中的当下工作
    public void onUpdate()
    {
        if(nowState!=null)
        {
            nowState.state.Update();
        }
    }
}
