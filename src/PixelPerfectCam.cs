using UnityEngine;

/// <summary>
/// Orthographic camera that scales the view by whole-number multiples of a target resolution and
/// snaps its position to the pixel grid.
/// </summary>
public class PixelPerfectCam : MonoBehaviour 
{
	public GameObject followTarget;

    // size of the viewport to compute from
    // compute camera based on orthographic size (y axis)
    public Vector2 targetViewportSizeInPixels = new Vector2(480f, 320f);
    public bool  lockToPixels = true;
    // this value is the basis of compute a pixel World Unit to a virtual in game Screen Pixel
    public  float  pixelsPerUnit = 32f;
    
    float _pixelLockedPPU = 32f;

    Camera _camera;
    int _currentScreenWidth;
    int _currentScreenHeight;
    Vector2 _winSize;
    	
	protected void Start() 
	{
		this._camera = GetComponent<Camera>();
		if(!this._camera) 
		{
			Debug.LogWarning("No camera for pixel perfect cam to use");
			return;
		}
		// set camera to orthographic projection
		this._camera.orthographic = true;

		// resize to target viewport
		ResizeCamToTargetSize();
	}
	
	/// <summary>
	/// Works only after Start has found a camera; _camera is null otherwise.
	/// </summary>
	public void ResizeCamToTargetSize() 
	{
		// only do checking if window size changed
		if (this._currentScreenWidth != Screen.width || this._currentScreenHeight != Screen.height)
		{
		    // based on target resolution compute the size of a pixel in World Units so that we match the target viewport in pixels
		    float pixelScrRatioWidth = Screen.width / this.targetViewportSizeInPixels.x;
		    float pixelScrRatioHeight = Screen.height / this.targetViewportSizeInPixels.y; 
		    float pixelScrRatio = 0f;
		    // since we cannot fit both dimensions at the same time, get the smallest pixelSize
		    if (pixelScrRatioWidth > pixelScrRatioHeight ) 
		    {
		        pixelScrRatio = pixelScrRatioHeight;
		    }
		    else 
		    {
		        pixelScrRatio = pixelScrRatioWidth;
		    }
		    // Only integer scales keep pixels square, with a minimum of 1: a 1280x720 screen gives
		    // ratios 2.67 and 2.25, so the scale is 2.
		    int intVal = (int)Mathf.Floor(pixelScrRatio);
		    if(intVal < 1) 
		    {
		        intVal = 1;
		    }
			
		    // finally compute target orthographic size based on window height 
		    float camSize = (Screen.height/2f) / intVal / this.pixelsPerUnit;
		    this._camera.orthographicSize = camSize;
			
		    // With scale 2 and 32 units this is 64, so one world unit covers 64 screen pixels.
		    this._pixelLockedPPU = (intVal * this.pixelsPerUnit);
		}
		this._winSize = new Vector2(Screen.width,Screen.height);
	}
	
	public void Update() 
	{
		// check screen size change
		if (this._winSize.x != Screen.width || this._winSize.y != Screen.height)
		{
			ResizeCamToTargetSize();
		}
		
		if(this._camera && followTarget != null)
		{
			// follow player
			Vector2 position =  new Vector2 (followTarget.transform.position.x, followTarget.transform.position.y);
			// use pixelLockPPU so that verts are aligned to pixel corners

			float pixLockX = Mathf.Round(this._pixelLockedPPU*position.x);
            // Rounding at _pixelLockedPPU snaps the camera to whole screen pixels: x = 1.01 at 64
            // gives 64.64, rounded to 65, so x = 1.015625.
            float pixLockY = Mathf.Round(this._pixelLockedPPU*position.y);
		        
		        _camera.transform.position = new Vector3(pixLockX/this._pixelLockedPPU, pixLockY/this._pixelLockedPPU, this._camera.transform.position.z);
		}

	}
}
