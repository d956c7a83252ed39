/*
 * Switches the scene once, in Awake, between augmented-reality and free-orbit viewing, based on
 * the serialized AR flag. In AR mode the webcam image, the AR camera scripts, the tracker and
 * every Marker under ArMarkers are enabled and CameraOrbit is off. Otherwise the reverse holds,
 * and the camera is moved to a fixed overhead pose.
 */
using UnityEngine;

public class ARenabler : MonoBehaviour {

    public GameObject WebcamImage;
    public GameObject ArCamera3D;
    public GameObject ArMarkers;
	public Transform entorno;

    [SerializeField]
    private bool AR;

    private void Awake()
    {
        activateOptions(AR);
        if (AR)
        {
            ArCamera3D.transform.localPosition = Vector3.zero;
            ArCamera3D.transform.localRotation = Quaternion.identity;
        }
        else
        {
            // Because this runs in Awake, the pose is already in place when CameraOrbit.Start
            // reads its angles and distance.
            ArCamera3D.transform.localPosition = new Vector3(0, 200, -200);
            ArCamera3D.transform.localRotation = Quaternion.Euler(45, 0, 0);
        }
    }

    private void activateOptions(bool op)
    { 
        WebcamImage.SetActiveRecursively(op);
        WebcamImage.GetComponent<WebcamImage>().enabled = op;
        
		ArCamera3D.GetComponent<ARCamera3D>().enabled = op;
        ARTrackedCamera.isVisible = true;
        ArCamera3D.GetComponent<ARCameraProjection>().enabled = op;
        ArCamera3D.GetComponent<ARTracker>().enabled = op;
        ArCamera3D.GetComponent<CameraOrbit>().enabled = !op;
        
        // Depth clearing keeps what earlier cameras drew as the background, while Skybox replaces
        // it.
        ArCamera3D.camera.clearFlags = op ? CameraClearFlags.Depth : CameraClearFlags.Skybox;

        Marker[] markers = ArMarkers.GetComponentsInChildren<Marker>();
        for (int i = 0; i < markers.Length; i++)
        {
            markers[i].enabled = op;
        }
    }
}
