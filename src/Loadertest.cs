/*
 * Draws a GUILayout button labelled clear through OnGUI, in edit mode as well as play mode.
 */
using UnityEngine;
using LitJson;

[ExecuteInEditMode]
public class Loadertest : MonoBehaviour {
    protected void OnGUI() {
        if (GUILayout.Button("clear")) {
        }
    }
}
