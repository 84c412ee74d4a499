/*
 * Shifts the background's x with the main camera for parallax: Start records the camera's starting
 * x, and Update sets x to the camera's travel divided by offset.
 */
using UnityEngine;

[System.Serializable]
public class script_bg : MonoBehaviour
{
    private float cameraStartX;
    public float offset = 1.5f;
    public bool FollowCamera = true;

    public script_bg()
    {
    }

    public virtual void Start()
    {
		cameraStartX = (Camera.main).transform.position.x;
    }

    public virtual void Update()
    {
		float offsetValue;
		Vector3 v;
		if (FollowCamera) {
			// With offset 1.5 and the camera 3 units right of its start, x becomes 2. The else
			// branch moves the background the opposite way, to -2.
			offsetValue = ((Camera.main).transform.position.x - cameraStartX) / offset;
			v = transform.position;
			v.x = offsetValue;
			transform.position = v;
		} else {
			offsetValue = (cameraStartX - (Camera.main).transform.position.x) / offset;
			v = transform.position;
			v.x = offsetValue;
			transform.position = v;
		}
    }

    public virtual void Main()
    {
    }
}
