using UnityEngine;

/// <summary>
/// No behaviour; can be used as a plain marker component.
/// </summary>
public class MoveTrigger : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
}
