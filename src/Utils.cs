/*
 * Scales positions from an 800 by 480 layout to the current screen in pixels; getX and percX give
 * the same result, as do getY and percY.
 */
using UnityEngine;

public class Utils {
    public Utils()
    { 
    }

    public static float getX(float valX)
    {
        // For example, 400 gives 50 percent, so the result is 0.5 × Screen.width.
        float perc = (valX / 800.0f) * 100.0f;
        return ((perc / 100.0f) * Screen.width);

    }

    public static float getY(float valY)
    {
        float perc = (valY / 480.0f) * 100.0f;
        return ((perc / 100.0f) * Screen.height);
    }


    public bool isBackKeyPressed()
    {

        return (Input.GetKeyDown (KeyCode.Escape));
    }
	public static float percX(float valX)
	{
		float perc = (valX / 800.0f) * 100.0f;
		return ((perc / 100.0f) * Screen.width);
		
	}
	public static float percY(float valY)
	{
		float perc = (valY / 480.0f) * 100.0f;
		return ((perc / 100.0f) * Screen.height);
	}
}
