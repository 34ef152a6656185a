using UnityEngine;

/// <summary>
/// On the plane. Once started, moves it along a cubic Bezier curve through four control points over
/// duration seconds, and stops at the end.
/// </summary>
public class BezierController : MonoBehaviour {
	public bool started = false;
	public Vector3 p0, p1, p2, p3;
	public float duration = 10f;
	float elapsed = 0f;

	void Update () {
		if (!started || elapsed >= duration) {
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed > duration) {
			elapsed = duration;
		}
		float t = elapsed / duration;
		float u = 1 - t;
		transform.position = (u * u * u) * p0 + (3 * u * u * t) * p1 + (3 * u * t * t) * p2 + (t * t * t) * p3;
	}
}
