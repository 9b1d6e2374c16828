using UnityEngine;
using System.Collections;

// Locks and hides the cursor while enabled; GameManager disables it at death, which frees the cursor
// for the game-over buttons.
public class MouseLock : MonoBehaviour {
    void Update() {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    void OnDisable() {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
}
