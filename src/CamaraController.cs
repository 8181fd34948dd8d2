/*
 * Mouse look: horizontal motion yaws PlayerBody, and vertical motion pitches this transform, with
 * pitch held between -45 and 45 degrees.
 */
using UnityEngine;

public class CamaraController : MonoBehaviour
{
    public float sensitivity = 100f;
    private float xRot;
    public Transform PlayerBody;
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
    }

    // Update is called once per frame
    void Update()
    {
        float mouseX = Input.GetAxis("Mouse X") * sensitivity *  Time.deltaTime;
        float mouseY = Input.GetAxis("Mouse Y") * sensitivity *  Time.deltaTime;
        // Subtracted so that moving the mouse up gives a negative X pitch, which tilts the view
        // up.
        xRot -= mouseY;
        xRot = Mathf.Clamp(xRot, -45f, 45f);
        transform.localRotation = Quaternion.Euler(xRot, 0f, 0f);
        PlayerBody.Rotate(Vector3.up * mouseX);

    }
}
