/*
 * Static helpers that derive zval from button size, page resolution and minimum screen size. Each
 * step stores its result in a static field that the next step reads, so they must run in the order
 * buttoncalculations uses.
 */
using UnityEngine;

public class guiControl : MonoBehaviour {
	
	static public float zval;
	static public float xval;
	static public float xdashval;
	static public float ydashval;
	
	
	static public float buttonwidth;
	static public float buttonheight;
	
	static public float pageres;
	static public float minscreen;
	
	
	static public void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
	}
	
	static public void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		xdashval=buttonwidth* minscreen/pageres;
	}
	
	
	static public void ydashfun(float minscreen, float xdashval)
	{
		ydashval=minscreen/xdashval;
	}
	
	static public void zfun()
	{
		zval=xval*ydashval;
	}
	
	
	/// <summary>
	/// The chain reduces to zval = pageres/buttonheight: width 200, height 100, pageres 1024 and
	/// minscreen 768 give xval 2, xdashval 150, ydashval 5.12 and zval 10.24. A zero height or
	/// width gives infinite or NaN values.
	/// </summary>
	static public void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
