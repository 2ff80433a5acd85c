using UnityEngine;

/// <summary>
/// The ball. The touch buttons set its flags; owner is the player who has it.
/// </summary>
public class Sphere : MonoBehaviour
{
	public GameObject owner;
	public bool pressiPhonePassButton;
	public bool pressiPhoneShootButton;
	public bool pressiPhoneShootButtonEnded;
}
