/*
 * Holds the settings of one enemy entry; the constructor makes scale and speed default to 1, while
 * the other fields start at zero or false.
 */
using System;
using System.Collections;

[Serializable]
public class EnemyData : System.Collections.ArrayList
{
    public int flame;
    public int maxEnemy;
    public int enemyType;
    public float popTime;
    public int enemyCount;
    public bool enemyFlag;
    public float GameLevelTime;
    public float GameLevelTimeStart;
    public float enemyScale;
    public int enemyColorNo;
    public float enemySpeed;
    public int enemyHP;
    public int dangoType;
    public bool voiceFlag;

    public EnemyData()
    {
        this.enemyScale = 1f;
        this.enemySpeed = 1f;
    }
}
