/*
 * Appends "a_" plus the parent's name, except under NewLevelComplete, then fits via
 * GUIUtils.FindAndFit.
 */
using UnityEngine;

public class fittext : MonoBehaviour 
{
	GUITexture fitted;
	
	void Start()
	{
		if(transform.parent!=null)
		if(transform.parent.name!="NewLevelComplete")
		name=name+"a_"+transform.parent.name;
		
		fitted=GUIUtils.FindAndFit(name);
	}
}
