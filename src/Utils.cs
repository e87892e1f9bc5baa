using UnityEngine;

public class Utils {

		
	public static  float getX(float valX)
	{
			float temp = ((valX)/960f)*100f; 
			
			return (temp/100f)*Screen.width;	
		

	
	}
	
	
	public static  float getY (float valY)
	{
			float temp = ((valY)/640f)*100f; 

			return (temp/100f)*Screen.height;	
		

		
	}
	
	public bool isBackKeyPressed()
	{
	
		
		return Input.GetKeyDown(KeyCode.Escape);
		
		
	
	}

	
	public static float percX (float valX)
	{
		float temp = ((valX)/960f)*100f; 
		return (temp/100f)*Screen.width;	
		
	}
	
	
	


	public static float percY (float valY)
	{
		
		
		
		float temp = ((valY)/640f)*100f; 
		return (temp/100f)*Screen.height;	
		 
	
		
	}
	
	
	public static Vector3 getVector3 (Vector3 vect)
	{
		
		vect.x = vect.x * (640f/960f)*((float)Screen.width/(float)Screen.height);
		return vect;
		
	}
	
	
	public static void makeMultiresObject (Transform obj)
		{
			float prevScaleX = obj.localScale.x;
			float prevScaleY = obj.localScale.y;
			float scalex =	prevScaleX * (640f/960f)*((float)Screen.width/(float)Screen.height);
			float scaley =	prevScaleY * (960f/640f)*((float)Screen.width/(float)Screen.height);
			obj.localScale = new Vector3(scalex, obj.localScale.y, obj.localScale.z);
			float posX = obj.localPosition.x  *(640f/960f)*((float)Screen.width/(float)Screen.height);

			obj.localPosition = new Vector3(posX, obj.localPosition.y, obj.localPosition.z);
			
		}
	
	public static float getMultiObjectX(Transform obj)
	{
			float prevScaleX = obj.localScale.x;
			float scalex =	prevScaleX * (640f/960f)*((float)Screen.width/(float)Screen.height);
			return scalex;
			
	}	
	
	public static float getMultiObjectY(Transform obj)
	{
			float prevScaleY = obj.localScale.y;
			float scaley =	prevScaleY * (960f/640f)*((float)Screen.height/(float)Screen.width);
			return scaley;
			
	}
	
	public static float getMultiObjPosX(float x)
	{
			
			float posX = x  *(640f/960f)*((float)Screen.width/(float)Screen.height);
			
			return posX;
			
	}
	
	
	public static bool isInternetConnected()
		{
			return Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork
			|| 	Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
			
		}
	
	
}
