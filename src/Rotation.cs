using UnityEngine;

/// <summary>
/// Steering input beside CarController: a finger on the steering wheel turns it up to 270 degrees
/// either way, clockwise steering right, and it springs back to 0 when lifted. With a non-zero
/// "steering" setting the device tilt steers instead.
/// </summary>
public class Rotation : MonoBehaviour {

	public GameObject steeringWheel;
	public float totalRotation;
	CarController car;
	RaycastHit hit;
	float lastAngle;
	int finger = -1;

	void Start () {
		car = GetComponent<CarController> ();
	}

	void Update () {
		if (PlayerPrefs.GetInt ("steering") != 0) {
			car.steer = Input.acceleration.x * 20;
			return;
		}
		int platform = (int)Application.platform;
		// Only the editors use the mouse, as in CarController.
		if (platform == (int)RuntimePlatform.OSXEditor || platform == (int)RuntimePlatform.WindowsEditor) {
			Turn (Input.mousePosition, Input.GetMouseButtonDown (0), !Input.GetMouseButton (0), 0);
		} else {
			if (Input.touchCount == 0) {
				finger = -1;
			}
			for (int t = 0; t < Input.touchCount; t++) {
				Touch touch = Input.GetTouch (t);
				Turn (touch.position, touch.phase == TouchPhase.Began, touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled, touch.fingerId);
			}
		}
		if (finger < 0) {
			totalRotation = 0;
		}
		steeringWheel.transform.localRotation = Quaternion.Euler (0, 0, -totalRotation);
		car.steer = totalRotation / car.divider;
	}

	/// <summary>
	/// The wheel turns by the change of the finger's angle around the wheel's screen centre.
	/// </summary>
	void Turn (Vector2 position, bool began, bool ended, int id) {
		Vector3 centre = car.hcamera.WorldToScreenPoint (steeringWheel.transform.position);
		float angle = Mathf.Atan2 (position.y - centre.y, position.x - centre.x) * Mathf.Rad2Deg;
		if (began && Physics.Raycast (car.hcamera.ScreenPointToRay (position), out hit) && hit.collider.gameObject == steeringWheel) {
			finger = id;
			lastAngle = angle;
		} else if (id == finger && ended) {
			finger = -1;
		} else if (id == finger) {
			totalRotation = Mathf.Clamp (totalRotation + Mathf.DeltaAngle (angle, lastAngle), -270, 270);
			lastAngle = angle;
		}
	}
}
