using UnityEngine;

/// <summary>
/// Rides the horse it is on, from the statics that GameManager's ride buttons set.
/// </summary>
public class HorseController : MonoBehaviour
{
	// Walk, trot and gallop, in units a second; GameManager.RunTypePlusPlus picks one.
	float[] runSpeed = { 2f, 4f, 7f };
	int runType = 0;
	float jumpHeight = 1.5f;

	public void RunType (int type)
	{
		runType = type;
	}

	void Update ()
	{
		Vector3 pos = transform.localPosition;
		// forwardSpeed is 1 forward and -1 back.
		if (GameManager.forwardHorse) 
		{
			pos.z += GameManager.forwardSpeed * runSpeed [runType] * Time.deltaTime;
		}
		// Off the ground while the jump button is held.
		pos.y = GameManager.jump ? jumpHeight : 0;
		transform.localPosition = pos;
	}
}
