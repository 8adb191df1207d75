using UnityEngine;

public class FigurePageCount : MonoBehaviour {
    public UILabel nowPageNo;
    public UISprite notCollected;
    
	// Use this for initialization
	void Start () {
        nowPageNo.text = "1";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
    /// <summary>
    /// The page number is shown as plain decimal text.
    /// </summary>
    void setPageNo(int no){
        this.nowPageNo.text = no.ToString();
    }
    
    /// <summary>
    /// true shows the not-collected marker.
    /// </summary>
    void setNotCollected(bool v){
        this.notCollected.enabled = v;
    }
}
