using UnityEngine;
using System.Collections;

public class Anschalter : MonoBehaviour {
    void Start() {

    }

    /// <summary>
    /// Calls StartActiv directly: a coroutine cannot start on an inactive object, the one case in
    /// which activating matters.
    /// </summary>
    void Testan() {
        StartActiv();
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
