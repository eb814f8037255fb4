using UnityEngine;
 
//---------------------------------------------------------------------
// Faces the camera at all times
// Useful for billboarded sprites, auto-facing menus, reflections, etc.
//---------------------------------------------------------------------
public class CameraFacingBillboard : MonoBehaviour
{
    public Camera m_Camera;

    void Update()
    {
        // Aligns forward and up with the camera's rotation rather than aiming at its position, so
        // sprites stay parallel to the view plane.
        transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.forward,  m_Camera.transform.rotation * Vector3.up); 
    }
}
