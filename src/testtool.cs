/*
 * Fills the RawImage with a QR code texture made by ZxingTool at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class testtool : MonoBehaviour {
    public RawImage raw;
    public Texture2D icon;
	// Use this for initialization
	void Start () {

        raw.texture = ZxingTool.CreatQr("http://www.baidu.com");
        
	}
}
