using UnityEngine;

/// <summary>
/// On the rider. Keeps the furthest checkpoint passed in this run, -1 for none. The index is static, so
/// it outlives the level reload that a resume makes, and the rider starts again at that checkpoint.
/// </summary>
public class CheckPointController : MonoBehaviour {
	public static CheckPointController obj;
	/// <summary>
	/// In course order.
	/// </summary>
	public GameObject[] checkpoints;
	static int triggeredindex = -1;

	void Awake () {
		obj = this;
	}

	void Start () {
		if (triggeredindex >= 0) {
			transform.position = checkpoints [triggeredindex].transform.position;
		}
	}

	void OnTriggerEnter(Collider other){
		for (int i = triggeredindex + 1; i < checkpoints.Length; i++) {
			if (other.gameObject == checkpoints [i]) {
				triggeredindex = i;
			}
		}
	}

	public int TriggeredIndex(){
		return triggeredindex;
	}

	public static void Reset(){
		triggeredindex = -1;
	}
}
