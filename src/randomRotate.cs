/*
 * Keeps turning the object toward a random orientation that is re-picked every rotateEverySecond
 * seconds. Lerp by deltaTime eases toward the target without reaching it.
 */
using UnityEngine;

[System.Serializable]
public class randomRotate : MonoBehaviour {

    public float rotateEverySecond = 1;
    Quaternion rotTarget;

    void Start() {
        randomRot();
        InvokeRepeating("randomRot", 0, rotateEverySecond);
    }

    void Update() {
        transform.rotation = Quaternion.Lerp(transform.rotation, rotTarget, Time.deltaTime);
    }

    void randomRot() {
        rotTarget = Random.rotation;
    }
}
