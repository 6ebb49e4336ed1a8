/*
 * Each LateUpdate, sets this camera's viewport to the screen rectangle between two world-space
 * markers as seen by sourceCamera. Its orthographic size is scaled to match.
 */
using UnityEngine; 

/// <summary>
/// This simple script makes it possible to create multiple viewports in your game, split-screen style.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;
	
	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl	= sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br	= sourceCamera.WorldToScreenPoint(bottomRight.position);
			float w		= Screen.width;
			float h		= Screen.height;

			// Converts the markers to normalized viewport units. For example, on a 1000x500 screen
			// with tl at (100,400) and br at (600,100), the rect is x 0.1, y 0.2, width 0.5 and
			// height 0.6.
			Rect rect = new Rect(tl.x / w, br.y / h, (br.x - tl.x) / w, (tl.y - br.y) / h);
			float size = fullSize * rect.height;

			// Each value is written only when it differs from the current one.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
