/*
 * Eases the camera each physics step toward a point _height above and _distance behind the target
 * in the target's local space. It then turns the camera toward the target using the target's up,
 * and higher damping closes the gap faster.
 */
using UnityEngine;

public class thirdPFollowCamera : MonoBehaviour
{ 
	public Transform _target; 
	public float _distance = 10.0f; 
	public float _height = 1.0f; 
	public float _damping = 5.0f; 
	public float _rotationDamping = 10.0f;
	
	void FixedUpdate()
	{
		Vector3 wantedPosition = _target.TransformPoint(0f, _height, - _distance);
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * _damping);
		
		Quaternion wantedRotation = Quaternion.LookRotation(_target.position - transform.position, _target.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * _rotationDamping);
	}
}
