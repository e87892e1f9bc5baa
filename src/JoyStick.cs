/*
 * Drags an on-screen joystick knob within radius of its start position, using touches on mobile
 * and the left mouse button elsewhere. A press sets a camera-facing plane through the knob and
 * records the grab offset. Drags project the pointer onto that plane and clamp the knob's distance
 * from its start. Release snaps the knob back, and GetPosition reports its displacement.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour {

	Vector3 oldPosition;
	public float radius = 3f;

	public GameObject cameraObject;
	Camera _camera;

	/// <summary>
	/// Id of the touch that began on the knob; -1 means no touch is tracked, so other fingers'
	/// moves and releases are ignored.
	/// </summary>
	private float fingerId = -1;

	float dist;
	Vector3 v3Offset;
	Plane plane;
	float distanceOffset;
	public bool joystickEnabled = true;

	Camera cam;
	Ray ray;
	RaycastHit hit;
// Use this for initialization
	void Start ()
	{
		oldPosition = transform.position;
		_camera = cameraObject.GetComponent<Camera> ();
		cam = cameraObject.camera;
	}
// Update is called once per frame
	void Update ()
	{
	if(joystickEnabled)
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						for (int i = 0; i < Input.touchCount; i++) {
								ray = _camera.ScreenPointToRay (Input.GetTouch (i).position);
								if (Input.GetTouch (i).phase == TouchPhase.Began) {
										// On mobile, a touch is tracked only when it begins on
										// this object's own collider.
										if (Physics.Raycast (ray, out hit) && hit.collider != null && hit.collider.transform == transform) {
												fingerId = Input.GetTouch (i).fingerId;
												OnMouseDownEvent (Input.GetTouch (i).position);
										}
								}
								if (Input.GetTouch (i).phase == TouchPhase.Moved) {
										if (Input.GetTouch (i).fingerId == fingerId) {
												OnMouseDragEvent (Input.GetTouch (i).position);
										}
								}
								if (Input.GetTouch (i).phase == TouchPhase.Ended || Input.GetTouch (i).phase == TouchPhase.Canceled) {
										if (Input.GetTouch (i).fingerId == fingerId) {
												OnMouseUpEvent (Input.GetTouch (i).position);
												fingerId = -1;
										}
								}
						}
				} else {
						ray = _camera.ScreenPointToRay (Input.mousePosition);
						if (Input.GetMouseButtonDown (0)) {
								OnMouseDownEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						}
						if (Input.GetMouseButton (0)) {
								OnMouseDragEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						}
						if (Input.GetMouseButtonUp (0)) {
								OnMouseUpEvent (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
						}
				}
	}

			public Vector3 GetPosition ()
	{
				// Scales the offset so full deflection has length 3 for any radius; e.g. with
				// radius 6, a knob 6 units right gives (3, 0, 0).
				return (transform.position - oldPosition) / radius * 3f;
	}

			private void OnMouseDownEvent (Vector2 touch)
	{
				// The plane faces the camera through the knob, so drags stay in the knob's screen
				// plane; v3Offset keeps the grab point from jumping to the knob centre.
				plane.SetNormalAndPosition (_camera.transform.forward, transform.position);
				Ray ray_new = _camera.ScreenPointToRay (touch);
				float dis;
				plane.Raycast (ray_new, out dis);
				v3Offset = transform.position - ray_new.GetPoint (dis);
		}

			private void OnMouseDragEvent (Vector2 touch)
	{
				Ray ray_new = _camera.ScreenPointToRay (touch);
				float dis;
				plane.Raycast (ray_new, out dis);
				Vector3 v3TargetPos = ray_new.GetPoint (dis);
				Vector3 _v3Pos = v3TargetPos + v3Offset;
				Vector3 _finalPos = _v3Pos - oldPosition;
				// ClampMagnitude limits the knob to radius; e.g. with radius 3, a drag 5 units
				// right leaves the knob 3 units right of its start.
				transform.position = oldPosition + Vector3.ClampMagnitude (_finalPos, radius);
		}

			private void OnMouseUpEvent (Vector2 touch)
	{
				transform.position = oldPosition;
		}

}
