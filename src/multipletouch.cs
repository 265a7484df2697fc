/*
 * Turns touches into three static flags: acc, left and right. With no touches all three are
 * cleared. Otherwise each touch is raycast from the main camera, and a touch that begins on a
 * collider named Accelarate (and inside this GUITexture), Left or Right sets the matching flag. A
 * flag stays set until all touches end.
 */
using UnityEngine;

public class multipletouch : MonoBehaviour {

		    public static bool acc;
			public static bool left;
			public static bool right;
			void Update () {
			if(Input.touches.Length <= 0)
		{
			acc= false;
			left = false;
			right =false;
		}
		else
		{
			for(int i = 0;i<Input.touchCount;i++)
			{
					RaycastHit hit;
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					
    
                      if (Physics.Raycast(ray, out hit))
                      {
                     
                     if (guiTexture.HitTest(Input.GetTouch(i).position)&& hit.collider.name=="Accelarate")
                          {
                         if (Input.GetTouch(i).phase == TouchPhase.Began)
                             {
                        acc = true;
                        }
                          }
                      }
                      // When the raycast misses, hit keeps its default value with a null collider,
                      // so this check skips it.
                      if(hit.collider != null && hit.collider.name =="Left")
                      {
                  if(Input.GetTouch(i).phase == TouchPhase.Began)
                      {
                              left = true;
                      }
                      }
                      if(hit.collider != null && hit.collider.name =="Right")
                      {
                  if(Input.GetTouch(i).phase == TouchPhase.Began)
                      {
                          right = true;
                        }
                      }
		}
		}
}
}
