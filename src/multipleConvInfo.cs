using System;
using UnityEngine;

/// <summary>
/// One scripted step. Fields a constructor does not set keep their defaults: 0, false or null.
/// </summary>
public class Action
{
    //instance vars
    public int who;
    public string text;
    public float duration;
    public bool moving;
    public float speed;
    public bool simul; //simultaneous action: does not have a duration to wait for, and therefore goes on while the action before it is still playing
    public bool reset; //resets to nothing
    public bool triggerEvent;

    /// <summary>
    /// Only sets reset; text stays null and duration 0.
    /// </summary>
    public Action(bool r)
    {
        reset = r;
    }

    public Action(int w, string t, float d, bool sim)
    {
        //Assumes the action is not moving
        who = w;
        text = t;
        duration = d;
        simul = sim;
    }

    public Action(int w, string t, float d, bool sim, bool trigger)
    {
        //Assumes the action is not moving
        who = w;
        text = t;
        duration = d;
        simul = sim;
        triggerEvent = trigger;
    }

    /// <summary>
    /// The only overload that sets moving and speed.
    /// </summary>
    public Action(int w, string t, float d, bool m, float s, bool sim)
    {
        simul = sim;
        who = w;
        text = t;
        duration = d;
        moving = m;
        speed = s;
    }
}

public class Conversant
{
    public int speakerIndex;
    public BezierPath[] path;
    public int pathIndex;
    public bool active;
    public GameObject avatar;

    /// <summary>
    /// Every conversant starts on path 0 of its path array.
    /// </summary>
    public Conversant(int i, bool b, BezierPath[] bp, GameObject a)
    {
        pathIndex = 0; //making sure they all start at 0
        speakerIndex = i;
        active = b;
        path = bp;
        avatar = a;
    }
}
