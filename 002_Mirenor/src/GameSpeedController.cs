/*
 * Each frame, leaves the public speed field equal to Time.timeScale, which is the value the Speed
 * property reads.
 */
using UnityEngine;

public class GameSpeedController : MonoBehaviour {

    public float speed = 1f;
    public float Speed
    {
        get
        {
            return Time.timeScale;
        }
        set
        {
        }
    }

	
	void Update ()
    {
        if(Speed != speed)
        {
            Speed = speed;
        }
        speed = Speed;
	}
}
