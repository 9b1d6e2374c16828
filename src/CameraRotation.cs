using UnityEngine;
using System.Collections;

// Turns the camera it is on with the mouse, up and down within a limit; the crosshair's ray follows.
public class CameraRotation : MonoBehaviour {
    public float sensitivityX = 1f;
    public float sensitivityY = 1f;
    public float minimumY = -60f;
    public float maximumY = 60f;

    private float rotationX;
    private float rotationY;

    void Update() {
        rotationX += Input.GetAxis("Mouse X") * sensitivityX;
        rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * sensitivityY, minimumY, maximumY);
        transform.localRotation = Quaternion.Euler(-rotationY, rotationX, 0);
    }
}
