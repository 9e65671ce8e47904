// A stand-in for the outside mesh-explosion asset, which can't be had here: Explode leaves the
// exploded pieces in the scene as one new object that carries its object's material colour.
using UnityEngine;

public class MeshExploder : MonoBehaviour {
	public void Explode() {
		GameObject pieces = new GameObject(gameObject.name + " pieces");
		pieces.transform.position = transform.position;
		pieces.AddComponent<Renderer>().material.color = renderer.material.color;
	}
}
