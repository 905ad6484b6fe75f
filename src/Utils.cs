using UnityEngine;
public class Utils  {
	
	
	/*********************************************************************************/
	/* Uitility Functions
   /*************************************************************************************/
	public bool isBackKeyPressed()
	{
		return (Input.GetKeyDown(KeyCode.Escape)); 
	}
	
	/*
   * 	Get new X coordinate
   */
	public static float getX( float valX ) {
		// Scales from an 800×480 layout to the real screen; the ×100 and ÷100 cancel out. For
		// example, 400 on a 1600-wide screen gives 800.
		float ratw = (valX / 800) * 100;
		return (ratw / 100) * Screen.width;
	}
	
	/*
   * 	Get new Y coordinate
   */
	public static float getY( float valY ) {
		float rath = (valY / 480) * 100;
		return (rath / 100) * Screen.height;
	}
	

	/// <summary>
	/// 	Get new X coordinate
	/// </summary>
	public static float percX( float valX ) {
		float ratw = (valX / 800) * 100;
		return (ratw / 100) * Screen.width;
	}
	
	/// <summary>
	/// 	Get new Y coordinate
	/// </summary>
	public static float percY( float valY ) {
		float rath = (valY / 480) * 100;
		return (rath / 100f) * Screen.height;
	}
	
}
