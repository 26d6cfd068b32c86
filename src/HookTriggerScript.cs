/*
 * Makes a hook the player's active one when an object tagged Player enters its trigger, and shows
 * the hook's first child only while the player is inside.
 */
using UnityEngine;

public class HookTriggerScript : MonoBehaviour {
    public static HookTriggerScript instance;
    public GameObject nextHook;

    void Awake() {
        instance = this;
    }

    void OnTriggerEnter2D(Collider2D col) {
        if (col.gameObject.tag == "Player") {
            // The hook becomes Player.instance.activeHook only if an entry of
            // Player.instance.hooks shares its name.
            for (int i = 0; i < Player.instance.hooks.Length; i++) {
                if (Player.instance.hooks[i].name == this.name) {
                    nextHook = this.gameObject;
                    Player.instance.activeHook = nextHook.GetComponent<HingeJoint2D>();
                }
            }
            this.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    void OnTriggerExit2D(Collider2D col) {
        if (col.gameObject.tag == "Player") {
            this.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
