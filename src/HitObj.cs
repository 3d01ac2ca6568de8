/*
 * Removes the hit-effect object it sits on half a second after it starts, using a coroutine
 * started by method name.
 */
using UnityEngine;
using System.Collections;

public class HitObj : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine("WaitDie");
	}

    IEnumerator WaitDie()
    {
        yield return new WaitForSeconds(0.5f);
        if (this.gameObject != null)
        {
            Destroy(this.gameObject);
        }
    }
}
