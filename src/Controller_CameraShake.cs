using UnityEngine;

public class Controller_CameraShake : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares one amount and one timer. CameraShake moves all of them.
	/// </summary>
	private static float ShakeAmount = 0.7f;										// Amount to shake the camera by

	private static float Shake;														// Remaining shake time in seconds; 0 means at rest.
																												
	public  float DecreaseFactor = 1.0f;											// How fast to bring the values back to the origin in Shakes.
	/// <summary>
	/// Defaults to zero. The object is moved back here on every idle FixedUpdate, so it stays
	/// pinned to this point.
	/// </summary>
	public  Vector3 OriginalPos = new Vector3();									// Where the camera first starts.

    void FixedUpdate()
    {
        if (Shake > 0)																// If over 0, shake the camera.
        {
            transform.position = OriginalPos + Random.insideUnitSphere * ShakeAmount;// Uses a sphere of shake value to modify its new position by.  
            Shake -= Time.fixedDeltaTime * DecreaseFactor;							// Decreases shake by amount of time that has passed in game.
																					// Decrease by DecreaseFactor in seconds.
        }
        else
        {
            Shake = 0.0f;															// Stop shaking since shake has reach the original position value.
            transform.position = OriginalPos;										// Resets shake.
        }
    }

	public static void CameraShake(float amount)
	{
		// Fixed duration. With DecreaseFactor 1 and a 0.02 s fixed step, the shake lasts 15 steps.
		Shake = 0.3f;																// How long to shake the camera in seconds.
		ShakeAmount = amount;														// Amount of shake to give camera.
	}
}
