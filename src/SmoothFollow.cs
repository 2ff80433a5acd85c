using UnityEngine;

/// <summary>
/// Chase camera that trails the object tagged "Shadow_Ball" at a damped yaw and height.
/// </summary>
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
		// Looked up every frame; throws if no object has the tag.
		this.target = GameObject.FindGameObjectWithTag("Shadow_Ball").transform;
		float single = this.target.eulerAngles.y;
		float single1 = this.target.position.y + this.height;
		float single2 = base.transform.eulerAngles.y;
		float single3 = base.transform.position.y;
		// Damping times deltaTime is a per-frame lerp factor: at 60 fps, heightDamping 2 moves
		// about 0.033 of the remaining gap.
		single2 = Mathf.LerpAngle(single2, single, this.rotationDamping * Time.deltaTime);
		single3 = Mathf.Lerp(single3, single1, this.heightDamping * Time.deltaTime);
		Quaternion quaternion = Quaternion.Euler(0f, single2, 0f);
		base.transform.position = this.target.position;
		Transform transforms = base.transform;
		// The offset comes from the damped yaw, not the target's yaw, so turns are eased.
		transforms.position = transforms.position - quaternion * Vector3.forward * this.distance;
		// Applied after the horizontal offset so that the damped height replaces the target's y.
		base.transform.position = new Vector3(base.transform.position.x, single3, base.transform.position.z);
		base.transform.LookAt(this.target, Vector3.up);
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
