/*
 * Turns touches into virtual joystick output, drawn with two child GUITextures. Start converts the
 * ratio settings to pixels and sizes both textures, and each Update runs TouchInput, which lets
 * one finger inside areaAvailable own the joystick by fingerId. That finger's offset from the
 * stored center sets outputXY, outputAngleRadian and outputForce and moves the thumb, and Reset
 * restores the thumb and zeroes these outputs.
 */
using UnityEngine;

public class Joysticks : MonoBehaviour {
	/// <summary>
	/// Screen fractions, turned into pixels in Start; the default is the left half at full height.
	/// </summary>
	public Rect areaAvailableRatio = new Rect(0, 0, 0.5f, 1);
	public float radiusAvailableAreaRatio = 0.05f;
	private Component[] joystickComponents;
	private GUITexture joystickArea, joystickThumb;
	private Transform areaTransform, thumbTransform;
	private Rect areaAvailable;
	private float radiusAvailableArea;
	private Vector2 initialJoystickAreaPosition;
	public Vector2 outputXY = Vector2.zero;
	public float outputAngleRadian = 0;
	public float outputForce = 0;
	public bool isDynamicJoystick = false;
	public float areaSize = 0.2f, thumbSize = 0.1f;	
	private Rect originThumbPixelInset;
	/// <summary>
	/// -1 means no finger owns the joystick; any other value is the owning fingerId.
	/// </summary>
	private int lastFingerId = -1;
	/// <summary>
	/// Keeps the no-touch branch from resetting on every idle frame.
	/// </summary>
	private bool isResetPrevious = true;
	// for checking after
	private Touch touch;
	private Vector2 touchPosition;
	private bool isHitAreaRect,isButtonTouched;

	private void Awake () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	private void Start () {
		// setup component
		joystickComponents = GetComponentsInChildren<GUITexture>();
		// Takes the first GUITexture found as the area and the second as the thumb.
		joystickArea = joystickComponents[0] as GUITexture;
		joystickThumb = joystickComponents[1] as GUITexture;
		
		areaTransform = joystickArea.transform;
		thumbTransform = joystickThumb.transform;
		
		// setup rect
		areaAvailable.x = areaAvailableRatio.x*Screen.width;
		areaAvailable.y = areaAvailableRatio.y*Screen.height;
		areaAvailable.width = areaAvailableRatio.width*Screen.width;
		areaAvailable.height = areaAvailableRatio.height*Screen.height;
		
		// Radius in pixels, taken from width: 0.05 on a 1280-wide screen gives 64.
		radiusAvailableArea = radiusAvailableAreaRatio*Screen.width;
		// GUITexture positions are screen fractions, so scaling gives the center in pixels, the
		// same space as touch positions.
		initialJoystickAreaPosition = new Vector2(areaTransform.position.x*Screen.width, areaTransform.position.y*Screen.height);
		
		// init size for joystick
		joystickArea.pixelInset = new Rect(-areaSize*Screen.width/2,-areaSize*Screen.width/2,areaSize*Screen.width,areaSize*Screen.width);
		joystickThumb.pixelInset = new Rect(-thumbSize*Screen.width/2,-thumbSize*Screen.width/2,thumbSize*Screen.width,thumbSize*Screen.width);
		originThumbPixelInset = joystickThumb.pixelInset;
	}

	private void Update () {
		TouchInput();
	}
	
	private void ReturnBackToOriginal () {
		joystickThumb.pixelInset = originThumbPixelInset;
	}
	
	private void ShowJoystickArea (Vector2 center) {
		float xRatio = center.x/Screen.width, yRatio = center.y/Screen.height;
		areaTransform.position = new Vector2(xRatio, yRatio);
		thumbTransform.position = new Vector2(xRatio, yRatio);
		
		initialJoystickAreaPosition = center;
		originThumbPixelInset = joystickThumb.pixelInset;
	}
	
	/// <summary>
	/// Atan2 takes x first, so the angle runs from straight up toward +x and Sin/Cos rebuild a unit
	/// vector: a touch directly right gives π/2 and outputXY (1,0), while a touch on the center
	/// gives force 0 with outputXY (0,1).
	/// </summary>
	private void ShowJoystickThumb (Vector2 touchPosition) {
		// distance from the center of area to the touch point
		float distance = Vector2.Distance(touchPosition, initialJoystickAreaPosition);
		
		// get the angle (in radian) between center and touchPosition	
		outputAngleRadian = Mathf.Atan2(touchPosition.x - initialJoystickAreaPosition.x,touchPosition.y - initialJoystickAreaPosition.y);
		// get the direction
		outputXY = new Vector2(Mathf.Sin(outputAngleRadian), Mathf.Cos(outputAngleRadian));
		
		if (distance <= radiusAvailableArea) {
			// Force grows linearly with distance: 32 pixels out with a 64-pixel radius gives 0.5.
			outputForce = distance/radiusAvailableArea;
			// if in available area return this position
			joystickThumb.pixelInset = new Rect(originThumbPixelInset.x+touchPosition.x-initialJoystickAreaPosition.x, originThumbPixelInset.y+touchPosition.y-initialJoystickAreaPosition.y, joystickThumb.pixelInset.width, joystickThumb.pixelInset.height);
		} else {
			// Beyond the radius, the thumb is pinned to the rim along the same direction.
			outputForce = 1;
			// if not find the nearest direction in available area and retern position
			Vector2 newVector2 = outputXY*radiusAvailableArea;
			// there...set position
			joystickThumb.pixelInset = new Rect(originThumbPixelInset.x+newVector2.x, originThumbPixelInset.y+newVector2.y, joystickThumb.pixelInset.width, joystickThumb.pixelInset.height);
		}
	}
	
	/// <summary>
	/// A touch in the area claims the joystick when no finger owns it, the owner steers while
	/// inside, and the owner resets it when outside; in dynamic mode the claiming frame only
	/// recenters, so outputs stay zero until the next frame.
	/// </summary>
	private void TouchInput () {
		int touchCount = Input.touchCount;
		if(touchCount > 0) {
			isResetPrevious = false;
			isButtonTouched = false;
			// check touch
			for(int i = 0; i < touchCount; i++) {
				touch = Input.GetTouch(i);
				touchPosition = touch.position;
				isHitAreaRect = areaAvailable.Contains(touch.position);
				if(isHitAreaRect && lastFingerId == -1) {
					isButtonTouched = true;
					lastFingerId = touch.fingerId;
					if(isDynamicJoystick) {
						ShowJoystickArea(touchPosition);
					} else {
						ShowJoystickThumb(touchPosition);
					}
				} else if(isHitAreaRect && lastFingerId == touch.fingerId) {
					isButtonTouched = true;
					ShowJoystickThumb(touchPosition);
				} else if(lastFingerId == touch.fingerId) {
					// release and reset
					Reset();
					isResetPrevious = true;
				}
			}
			// if no touch then reset
			if(!isButtonTouched) {
				Reset();
				isResetPrevious = true;
			}
		} else if (!isResetPrevious){
			// no touch and not after reset then reset
			Reset();
			isResetPrevious = true;
		}
	}
	
	private void Reset () {
		ReturnBackToOriginal();
		outputForce = 0;
		outputAngleRadian = 0;
		outputXY = Vector2.zero;
		lastFingerId = -1;
	}
}
