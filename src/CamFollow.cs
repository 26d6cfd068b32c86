/*
 * Moves the camera after the player found at start, tracking only x until CameraZoomIn is set,
 * then tracking x and y while shrinking the main camera's orthographic size.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour {
    GameObject player;
    Vector3 offSet;

    public bool CameraZoomIn { private get; set; }

    void Start()
    {
        player = FindObjectOfType<Player>().gameObject;
        transform.position = new Vector3(player.transform.position.x, transform.position.y, transform.position.z);
    }

	void LateUpdate() {
        if (!CameraZoomIn)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x, transform.position.y, transform.position.z), 5);
        }
        else
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z), 5);

            // Shrinks by 50 units per second until the size is 2 or less, so it can end slightly
            // below 2.
            if(Camera.main.orthographicSize > 2)
            {
                Camera.main.orthographicSize -= Time.deltaTime * 50;
            }
        }
    }
}
