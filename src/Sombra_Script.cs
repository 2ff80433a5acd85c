/*
 * Pins this object's world rotation to -90 degrees about X after each frame's updates.
 */
using UnityEngine;

public class Sombra_Script : MonoBehaviour
{
	public Vector3 prueba;

	public Sombra_Script()
	{
	}

	private void LateUpdate()
	{
		base.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
	}

	private void Start()
	{
	}
}
