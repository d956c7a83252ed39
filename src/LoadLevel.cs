/*
 * Loading screen: enabling it starts an asynchronous load of the scene named Game and, once that
 * operation exists, draws a localized loading image with a circle spinning over it. Textures are
 * loaded before the layout because the rectangles take their sizes from them.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour
{
	/// <summary>
	/// Spinner speed in degrees per second.
	/// </summary>
	const int rotationSpeed = 60;
	/// <summary>
	/// Vertical offset of the spinner from the top of the loading image.
	/// </summary>
	const int yPos = 15;
	Texture2D loadingTexture;
	AsyncOperation loadOp;
	Rect windowRect;
	float rotAngle = 0;
	[SerializeField] Texture2D circleTexture;
	Rect circleRect;
	Vector2 pivotPoint;
	
	void Start () 
	{
		DefineContent ();
		DefineContainers ();
	}

	void OnEnable ()
	{
		DefineContent ();
		DefineContainers ();
		loadOp = Application.LoadLevelAsync ("Game");
	}

	void DefineContent ()
	{		
		loadingTexture = Resources.Load ("GUI/Menu/" + MultiLangManager.Lang + "/loading") as Texture2D;
	}
	
	void DefineContainers ()
	{		
		windowRect = new Rect ((Screen.width - loadingTexture.width) / 2, (Screen.height - loadingTexture.height) / 2, loadingTexture.width, loadingTexture.height);

		circleRect = new Rect ((Screen.width - circleTexture.width) / 2, windowRect.y + yPos, circleTexture.width, circleTexture.height);
		
		// The pivot is the circle's centre, so it spins in place.
		pivotPoint = new Vector2 (circleRect.xMin + (circleRect.xMax - circleRect.xMin) / 2, circleRect.yMin + (circleRect.yMax - circleRect.yMin) / 2);
	}
	
	void UpdateContainers ()
	{		
		windowRect.x = (Screen.width - loadingTexture.width) / 2;
		windowRect.y = (Screen.height - loadingTexture.height) / 2;

		circleRect.x = (Screen.width - circleTexture.width) / 2;
		circleRect.y = windowRect.y + yPos;
		
		pivotPoint.x = circleRect.xMin + (circleRect.xMax - circleRect.xMin) / 2;
		pivotPoint.y = circleRect.yMin + (circleRect.yMax - circleRect.yMin) / 2;
	}

	void OnGUI ()
	{
		// loadOp is only assigned in OnEnable, so nothing draws until OnEnable has started the
		// load.
		if (loadOp != null) {
			UpdateContainers ();
			GUI.DrawTexture (windowRect, loadingTexture);
			// RotateAroundPivot alters GUI.matrix for all later drawing, so the matrix is reset
			// after the circle to keep the rotation off other GUI.
			GUIUtility.RotateAroundPivot (rotAngle, pivotPoint);
			GUI.DrawTexture (circleRect, circleTexture);
			rotAngle += Time.deltaTime * rotationSpeed;
			
			GUI.matrix = Matrix4x4.identity;
		}
	}
}
