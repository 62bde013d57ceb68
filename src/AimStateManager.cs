/*
 * Turns raw mouse movement into running yaw and pitch totals and applies them to this body and a
 * camera follow point, and eases an aim marker toward whatever the screen-centre ray hits on the
 * aim layers. Update reads input and moves the marker only while the referenced pause menu reports
 * not paused. LateUpdate applies the stored angles every frame regardless, so the view keeps its
 * last angles while paused. Pressing Q mirrors the follow point's horizontal offset to swap
 * shoulders.
 */
using UnityEngine;

public class AimStateManager : MonoBehaviour {

    /// <summary>
    /// Running sums of mouse deltas; xAxis becomes yaw without bounds and yAxis becomes pitch.
    /// </summary>
    private float xAxis, yAxis;
    [SerializeField] float aimSmoothSpeed = 5f;
    [SerializeField] float cameraSwapSpeed = 10f;
    [SerializeField] Transform cameraFollowPosition, aimPosition;
    [SerializeField] LayerMask aimMask;

    /// <summary>
    /// Target local x of the follow point, seeded from its scene position, so a swap flips between
    /// values such as 0.5 and -0.5.
    /// </summary>
    private float xFollowPosition;
    public PauseMenu pauseMenu;
 

    void Start() {
        xFollowPosition = cameraFollowPosition.localPosition.x;
    }

    void Update() {
        if (!pauseMenu.gameIsPaused) {
            xAxis += Input.GetAxisRaw("Mouse X");
            yAxis += Input.GetAxisRaw("Mouse Y");

            // Clamping to ±80 degrees keeps the camera from rolling over the top or bottom.
            yAxis = Mathf.Clamp(yAxis, -80, 80);

            Vector2 screenCenterPoint = new Vector2(Screen.width / 2, Screen.height / 2);
            // Range is unlimited but only colliders on aimMask count; on a miss the marker stays
            // where it was.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(screenCenterPoint), out RaycastHit hit, float.PositiveInfinity, aimMask)) {
                // Each frame closes aimSmoothSpeed*deltaTime of the remaining gap, about 8 percent
                // at 5 and 60 fps.
                aimPosition.position = Vector3.Lerp(aimPosition.position, hit.point, aimSmoothSpeed * Time.deltaTime);
            }

            SwapCamera();
        }
    }

    #region Cinemachine
    /// <summary>
    /// Running after Update means angles gathered this frame are written once all movement has run.
    /// </summary>
    void LateUpdate() {
        // Pitch goes on the follow point's local x rotation; yaw goes on this object's world y
        // rotation.
        cameraFollowPosition.localEulerAngles = new Vector3(yAxis, cameraFollowPosition.localEulerAngles.y, cameraFollowPosition.localEulerAngles.z);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, xAxis, transform.eulerAngles.z);
    }
    #endregion

    void SwapCamera() {

        if (Input.GetKeyDown(KeyCode.Q)) {
            // Only the sign changes; the size of the offset stays the one read in Start.
            xFollowPosition = -xFollowPosition;
        }
        Vector3 newFollowPosition = new Vector3(xFollowPosition, cameraFollowPosition.localPosition.y, cameraFollowPosition.localPosition.z);
        // Eased like the aim marker, so the swap slides over several frames instead of snapping.
        cameraFollowPosition.localPosition = Vector3.Lerp(cameraFollowPosition.localPosition, newFollowPosition, cameraSwapSpeed * Time.deltaTime);
    }
}
