using UnityEngine;

public class EatChikuwa : MonoBehaviour
{
    //  キャラクターが掴んでいるチクワのゲームオブジェクト
    public GameObject target;

    public static int ChikuwaEatCount = 0;

    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {

    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        //  チクワちぎりフラグを立てる
        game_MeshMorpher_part1.morpFlag = true;
        game_MeshMorpher_part1.morpNo = 1;
    }

    void OnCollisionExit(Collision collisionInfo)
    {

    }
}
