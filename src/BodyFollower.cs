/*
 * Copies body's position, rotation and local scale onto this object every frame, including in edit
 * mode.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class BodyFollower : MonoBehaviour {
	[SerializeField] Transform body;

	void LateUpdate () {
		transform.position = body.position;
		transform.rotation = body.rotation;
		transform.localScale = body.localScale;
	}
}
