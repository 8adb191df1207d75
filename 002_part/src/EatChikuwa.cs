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
        MeshMorpher.morpFlag = true;
        MeshMorpher.morpNo = 1;
    }

    void OnCollisionExit(Collision collisionInfo)
    {

    }
}
