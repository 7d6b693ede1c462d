using UnityEngine;

// The race camera: follows its target from behind at distance, with the field of view CamFOV.
public class camfollow : MonoBehaviour
{
	public static float CamFOV = 60f;
	public static float distance = 9f;
	public static float height = 3f;

	public Transform target;

	void LateUpdate ()
	{
		if (target == null) {
			return;
		}
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt (target.position);
		Camera cam = GetComponent<Camera> ();
		if (cam != null) {
			cam.fieldOfView = CamFOV;
		}
	}
}
