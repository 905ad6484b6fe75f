/*
 * Draws editor lines joining this object's child transforms in hierarchy order.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

	public Transform[] AllPaths;
	public Color Cgizmoz;
	void OnDrawGizmos()
	{
		AllPaths = transform.GetComponentsInChildren<Transform> ();
		for (int i=0; i<AllPaths.Length; i++) {
						// Index 0 is this transform, so drawing starts with the segment from index
						// 1 to 2.
						if (i > 1 && AllPaths [i] != transform) {
								int prev = i - 1;
								Gizmos.DrawLine (AllPaths [prev].position, AllPaths [i].position);
						}
				}
	}
}
