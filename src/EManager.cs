/*
 * Groups an EnemyData array with a current step and a step limit.
 */
using System;
using System.Collections;

[Serializable]
public class EManager : System.Collections.ArrayList
{
    public EnemyData[] eM;
    public int gbGameStep;
    public int maxStep;
}
