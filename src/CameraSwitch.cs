/*
 * Stores two camera GameObject references and an integer; the class defines no methods.
 */
using UnityEngine;

public class CameraSwitch : MonoBehaviour
{
    public GameObject FirstCam;
    public GameObject SecondCam;

    public int CameraActive;
}
