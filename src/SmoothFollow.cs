/*
 * Moves the camera each frame to trail the object tagged Shadow_Ball, easing its yaw and height
 * toward the target's while holding a fixed horizontal distance behind it.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	private Transform target;

	public float distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public bool shouldTrack;

	public SmoothFollow()
	{
		this.distance = 10f;
		this.height = 5f;
		this.heightDamping = 2f;
		this.rotationDamping = 3f;
	}

	private void LateUpdate()
	{
		// The target is looked up every frame, so a replaced ball is picked up at once.
		this.target = GameObject.FindGameObjectWithTag("Shadow_Ball").transform;
		float wantedRotationAngle = this.target.eulerAngles.y;
		float wantedHeight = this.target.position.y + this.height;
		float currentRotationAngle = base.transform.eulerAngles.y;
		float currentHeight = base.transform.position.y;
		// Damping times deltaTime is the lerp fraction: at 60 fps with rotationDamping 3, each
		// frame closes about 5% of the remaining angle.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		base.transform.position = this.target.position;
		base.transform.position -= currentRotation * Vector3.forward * this.distance;
		// Only the height is eased; x and z snap straight to the spot behind the target along the
		// eased yaw.
		base.transform.position = new Vector3(base.transform.position.x, currentHeight, base.transform.position.z);
		base.transform.LookAt(this.target, Vector3.up);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
