using UnityEngine;
using System.Collections;

public class Anschalter : MonoBehaviour {
    void Start() {

    }

    /// <summary>
    /// Starts the coroutine by name, so renaming StartActiv breaks it without a compile error.
    /// </summary>
    void Testan() {
        StartCoroutine("StartActiv");
    }

    /// <summary>
    /// Activates the object if inactive and ends at once, yielding nothing.
    /// </summary>
    IEnumerator StartActiv() {
        if (gameObject.activeSelf == false) {
            gameObject.SetActive(true);
        }
        return null;
    }

}
