using UnityEngine;

/// <summary>
/// On the main camera: keeps the offset from its target that it had at Start.
/// </summary>
public class CameraFollow : MonoBehaviour {

	public Transform target;
	Vector3 offset;

	void Start () {
		offset = transform.position - target.position;
	}

	void LateUpdate () {
		transform.position = target.position + offset;
	}

	/// <summary>
	/// Sent upwards by excavatormovement when the dumper takes over.
	/// </summary>
	public void ChangeTarget () {
		target = GetComponent<VehicleController> ().dumper.transform;
	}
}
