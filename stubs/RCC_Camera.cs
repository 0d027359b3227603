// Stand-in for RCC_Camera, the third-party car camera: it renders nothing and keeps the view mode
// it was last switched to.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public int cameraMode;

    public void ChangeCamera(int mode) { cameraMode = mode; }
}
