using System;
using UnityEngine;

/// <summary>
/// No behaviour here; Start and Main are empty.
/// </summary>
[Serializable]
public class TouchEnemy_Script : MonoBehaviour
{

    public virtual void Start  ()
    {
    }

    public virtual void Main  ()
    {
    }
}
