/*
 * Sets the Camera on this GameObject to a fixed 3:2 aspect (1.5) when it starts, whatever the
 * screen's size.
 */
using UnityEngine;

[System.Serializable]
public class CameraAdjust : MonoBehaviour 
{

    public CameraAdjust()
    {

    }

    public virtual void Start()
    {
        AdjustResolution();
    }

    public virtual void AdjustResolution()
    {
        float width;
        float height;
        float ratio;
        width = Screen.width;
        height = Screen.height;
        ratio = (((width / height) - 1.5f) * 0.67857f) + 1;
        Camera camera;
        // GetComponent returns null without an attached Camera, so the next line would then throw.
        camera = ((Camera)GetComponent(typeof(Camera)));
        camera.aspect = 1.5f;
    }

    public virtual void Main()
    {
    }

}
