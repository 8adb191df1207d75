using System;
using UnityEngine;

/// <summary>
/// No behaviour here; Start is empty.
/// </summary>
[Serializable]
public class TouchEnemy_Script : MonoBehaviour
{

    public virtual void Start  ()
    {
    }
}
