/*
 * Draws a jagged bolt with the LineRenderer from this object to target and rebuilds it every
 * maxTime × 0.1 seconds. Each rebuild adds points stepping toward target, each step 10 to 20 units
 * long in a direction bent at random by inaccuracy × 0.1. It stops once the remaining gap is at
 * most 20 and ends at target.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class Lighting : MonoBehaviour {

	private const float width = 1.0f;
	private const float arcLength = 20.0f;
	private const float arcVariation = 0.5f;
	public float inaccuracy;
	public const float inaccuracyMultiplicator = 0.1f;
	private const float maxTimeMultiplicator = 0.1f;
	[SerializeField] private Transform target;

	internal LineRenderer lineRenderer;
	private float time;
	internal float maxTime;

	// Use this for initialization
	void Start () {
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.SetWidth(width, width);
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		// With maxTime at 0 the bolt is rebuilt every frame.
		if (time < maxTime * maxTimeMultiplicator) return;
		time = 0;
		//Ponemos el numero de puntos inicial a 2, el de incio y el final
		lineRenderer.SetVertexCount(2);
		int posCounter = 0;
		lineRenderer.SetPosition(posCounter++, transform.position);
		Vector3 pos = transform.position;
		while((target.position - pos).magnitude > arcLength) {
			Vector3 dir = target.position - pos;
			dir.Normalize();
			dir += new Vector3(Random.Range(-1, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f)) * inaccuracy * inaccuracyMultiplicator;
			dir.Normalize();
			dir *= Random.Range(arcLength/2, arcLength);
			dir += pos;
			// The vertex count grows by one before each SetPosition, so the index always stays in
			// range.
			lineRenderer.SetVertexCount(posCounter + 1);
			lineRenderer.SetPosition(posCounter++, dir);
			pos = dir;
		}
		lineRenderer.SetVertexCount(posCounter+1);
		lineRenderer.SetPosition(posCounter++,target.position);
		}
}
