/*
 * A toolbar type declaring five private parameterless level handlers.
 */
using UnityEngine;

public class LevelToolbar : IToolbar
{
    void onRecruit()
    {
    }

    void onVeteran()
    {
    }

    void onSergeant()
    {

    }

    void onOfficer()
    {

    }

    void onDoom()
    {
    }
}
