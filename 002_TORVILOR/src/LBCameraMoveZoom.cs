/*
 * Moves a perspective camera over a flat ground plane using touch input: a one-finger drag pans
 * and a two-finger pinch zooms along the view direction. Each frame, Update runs ProcessTouch,
 * which sends touches to the single- or double-touch handlers. Those handlers only change
 * mDestPosition, and CameraMoving then eases transform.position toward it. Several helpers briefly
 * place the camera at mDestPosition to cast rays from where it will end up, then put it back. A
 * gesture whose first touch hits something through the UI camera, or hits an ObstacleLayer object,
 * is ignored until every finger lifts.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class LBCameraMoveZoom : MonoBehaviour {
	/// <summary>
	/// Multiplies the drag distance measured on the ground; the default of -1 moves the camera
	/// opposite to the finger, so the ground seems to follow it.
	/// </summary>
	public float MoveRatio = -1f;
	/// <summary>
	/// Scales the change in normalized pinch spread into world units moved along transform.forward.
	/// </summary>
	public float ZoomInRatio = 1f;
	/// <summary>
	/// Lerp factor per second used by CameraMoving; zero or less jumps straight to mDestPosition.
	/// </summary>
	public float MoveSmoothness = 1f;

	/// <summary>
	/// Allowed range for the camera-to-ground distance along the view ray, enforced by
	/// ClampCameraDis and SetCameraDisToGround.
	/// </summary>
	public float MinCameraDis = 10f;
	public float MaxCameraDis = 50f;
	public float GroundHeight = 0f;

	/// <summary>
	/// Ground region in world x/z that the point under the screen centre must stay inside; each
	/// entry joins the next, and the last joins the first.
	/// </summary>
	public Vector2[] GroundRegionPolys = new Vector2[0];

	public bool CanMove = true;
	public bool CanZoom = true;

	/// <summary>
	/// Layers whose colliders, when hit by the first touch, block camera input for that whole
	/// gesture.
	/// </summary>
	public LayerMask ObstacleLayer;
	public bool IsUiObstacle = true;

	public delegate void EventZoomInOut( LBCameraMoveZoom sender, float disOfCameraToGround );
	public event EventZoomInOut OnZoom;

	/// <summary>
	/// Horizontal plane at GroundHeight, built once in Start; all ground hits and distances use it,
	/// so changing GroundHeight later has no effect.
	/// </summary>
	protected Plane mGroundPlane;

	/// <summary>
	/// Target position written by every gesture handler and public move method; the camera only
	/// reaches it gradually in CameraMoving.
	/// </summary>
	protected Vector3 mDestPosition;
	protected Vector2 mLastScreenPos;
	protected Vector3 mLastHitGroundPos;
	/// <summary>
	/// Finger spread at the previous pinch frame, as a fraction of screen size, so zoom speed does
	/// not depend on resolution.
	/// </summary>
	protected float m2PointDistance;

	protected bool mIsObstacleTouched;
	protected bool mPause;
	protected float mSimulateDis = 0;

	protected Vector3 mLastMousePosition = Vector3.zero;

	// Use this for initialization
	void Start () {
		mPause = false;

		mGroundPlane = new Plane( Vector3.up, new Vector3(0, GroundHeight, 0) );

		mDestPosition = transform.position;
		mLastScreenPos = Vector2.zero;
		m2PointDistance = 0f;
		mIsObstacleTouched = false;

		// Pulls the starting target into the distance range so the first eased frames already
		// respect the zoom limits.
		mDestPosition = ClampCameraDis( mDestPosition, transform.forward, MinCameraDis, MaxCameraDis );
	}
	
	// Update is called once per frame
	void Update () {
		// While paused, neither input nor easing runs, so other code can move the camera freely
		// until Play is called.
		if ( mPause )return;

		ProcessTouch();

		// mDestPosition ＝ new camera position.
		// move camera position slowly ...
		CameraMoving();
	}

	// protected function
	protected void ProcessTouch()
	{
		// 按下背景(鼠标按键)为false，在ui上拖动为true，放开按键为false
		if(mIsObstacleTouched){
			// 检查是否放开(Ended || Canceled)触,如果都放开了就把数据置为没有层挡住
			if(Input.touchCount != 0){
				// The block stays while any finger is still down; it is lifted only when every
				// touch has ended or cancelled, or none remain.
				for(int i=0; i<Input.touchCount; ++i){
					if( Input.touches[i].phase != TouchPhase.Ended && Input.touches[i].phase != TouchPhase.Canceled )
                    {
						return;
					}
				}
			}
			mIsObstacleTouched = false;
		}else{
			// Only the first finger's Began phase is tested, so a second finger landing on UI does
			// not start a block.
			bool bTouched = false;
			Vector3 posInScreen = Vector3.zero;

            // 获取触碰点的位置
            if (Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
            {
                bTouched = true;
                posInScreen = Input.touches[0].position;
            }

			if(bTouched){
                Ray ray;
				// 查看 Ui Raycast
				if( IsUiObstacle )
                {
					ray = UGUITools.UICamera().ScreenPointToRay( posInScreen );
					// Any collider hit along the UI camera's ray counts, whatever its layer.
					mIsObstacleTouched = Physics.Raycast(ray);
				}

				if( !mIsObstacleTouched )
                {
					ray = GetComponent<Camera>().ScreenPointToRay( posInScreen );
					RaycastHit hit;
					if( Physics.Raycast(ray, out hit) ){
						// Turns the hit object's layer index into a bit to test against the mask;
						// for example, layer 8 becomes 256.
						int layer = 1 << hit.transform.gameObject.layer;
						mIsObstacleTouched = ((layer & ObstacleLayer.value) > 0);
					}else{
						mIsObstacleTouched = false;
					}
				}
			}
		}

		if(mIsObstacleTouched)return;

		// 查看触摸的数量
		if(Input.touchCount == 2){
			Touch t0 = Input.touches[0];
			Touch t1 = Input.touches[1];

			// 检查是否放开(Ended || Canceled)触
			bool endOne = t0.phase == TouchPhase.Ended || t0.phase == TouchPhase.Canceled;
			bool endTwo = t1.phase == TouchPhase.Ended || t1.phase == TouchPhase.Canceled;

			// When one finger lifts, the other finger's position becomes mLastScreenPos, so a
			// following one-finger drag continues without a jump.
			if(endOne || endTwo){
				// 执行双指离开屏幕时的事件
				OnDoubleTouchEnd( endOne? t1.position : t0.position, 0f);
			}else{
				Vector2 pos0, pos1;
				if(t0.phase == TouchPhase.Began || t1.phase == TouchPhase.Began){
					// Dividing by screen size makes the spread resolution-independent; fingers at
					// opposite corners give about 1.41.
					pos0 = new Vector2(t0.position.x / (float)Screen.width, t0.position.y / (float)Screen.height);
					pos1 = new Vector2(t1.position.x / (float)Screen.width, t1.position.y / (float)Screen.height);

					// 触摸开始
					OnDoubleTouchBegin( (t0.position+t1.position) / 2f, (pos0-pos1).magnitude);
				}else if(t0.phase == TouchPhase.Moved || t1.phase == TouchPhase.Moved){
					pos0 = new Vector2(t0.position.x / (float)Screen.width, t0.position.y / (float)Screen.height);
					pos1 = new Vector2(t1.position.x / (float)Screen.width, t1.position.y / (float)Screen.height);

					// 双指滑动
					OnDoubleMoving((pos0-pos1).magnitude);
				}
			}
		}else if(Input.touchCount == 1){
			// 单指处理
			Touch t = Input.touches[0];
			if(t.phase == TouchPhase.Moved){
				// 滑动
				OnSingleMoving(t.position);
			}else if(t.phase == TouchPhase.Began){
				// 触摸开始
				OnSingleTouchBegin(t.position);
			}else if(t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled){
				// 执行单指离开屏幕时的事件
				OnSingleTouchEnd(t.position);
			}
		}
	}

	/// <summary>
	/// Keeps the ground point under the screen centre inside GroundRegionPolys. If that point, seen
	/// from mDestPosition, lies outside, the target shifts by its offset to the nearest edge point.
	/// For example, a centre hit at x=12 with the edge at x=10 moves the target by -2 in x.
	/// </summary>
	protected void LimitMoving()
    {
		Vector3 hitGroundPos;

		Vector3 oldCameraPos = GetComponent<Camera>().transform.position;
		GetComponent<Camera>().transform.position = mDestPosition;
		CalcHitGroundPointByViewPoint( new Vector2(0.5f,0.5f), out hitGroundPos );

		if (!WJUtils.IsPointInPoly (new Vector2( hitGroundPos.x, hitGroundPos.z), GroundRegionPolys) ) {
			mDestPosition += FixedPointToGroundRegionEdge(hitGroundPos) - hitGroundPos;
		}
			
		GetComponent<Camera>().transform.position = oldCameraPos;
	}

	/// <summary>
	/// Slides curPos along lookat until its ray distance to the ground lies in minDis..maxDis. A
	/// hit at 60 with max 50 gives GetPoint(10), moving 10 units forward. A hit at 5 with min 10
	/// gives GetPoint(-5), backing up 5. At or below the ground, the ray is reversed and the point
	/// is set minDis past the plane crossing.
	/// </summary>
	protected Vector3 ClampCameraDis(Vector3 curPos, Vector3 lookat, float minDis, float maxDis)
    {
        float hitGroundDis;
        Ray lookatRay;

        if (curPos.y > GroundHeight)
        {
            lookatRay = new Ray(curPos, lookat);
            mGroundPlane.Raycast(lookatRay, out hitGroundDis);
            if (hitGroundDis > maxDis)
                curPos = lookatRay.GetPoint(hitGroundDis - maxDis);
            else if (hitGroundDis < minDis)
                curPos = lookatRay.GetPoint(hitGroundDis - minDis);
        }
        else
        {
            lookatRay = new Ray(curPos, -lookat);
            mGroundPlane.Raycast(lookatRay, out hitGroundDis);
            curPos = lookatRay.GetPoint(minDis + hitGroundDis);
        }

        return curPos;
	}

	protected void CameraMoving() {
		if (transform.position != mDestPosition)
		{
			// Each frame closes the fraction deltaTime*MoveSmoothness of the remaining gap, about
			// 1.7% at 60 fps with smoothness 1, so the approach slows as it nears the target.
			if (MoveSmoothness > 0)
				transform.position = Vector3.Lerp(transform.position, mDestPosition, Time.deltaTime * MoveSmoothness);
			else
				transform.position = mDestPosition;
		}
	}
		

	/// <summary>
	/// Both ground-hit helpers return false and leave v3 at zero when the ray misses the plane, for
	/// example when it points at or above the horizon.
	/// </summary>
	protected bool CalcHitGroundPointByViewPoint(Vector2 viewPoint, out Vector3 v3)
    {
		v3 = Vector3.zero;
		Ray ray = GetComponent<Camera>().ViewportPointToRay(viewPoint);
		float dis;
		if(mGroundPlane.Raycast(ray, out dis))
        {
			v3 = ray.GetPoint(dis);
			return true;
		}

		return false;
	}

	protected bool CalcHitGroundPointByScreenPos(Vector2 screenPoint, out Vector3 v3)
    {
		v3 = Vector3.zero;
		Ray ray = GetComponent<Camera>().ScreenPointToRay( screenPoint );
		float dis;
		if(mGroundPlane.Raycast(ray, out dis))
        {
			v3 = ray.GetPoint(dis);
			return true;
		}
		return false;
	}

	protected Vector3 FixedPointToGroundRegionEdge(Vector3 groundPoint)
    {
		Vector2 groundPoint2 , closetPoint;
        float minMag = float.MaxValue;
        groundPoint2 = new Vector2(groundPoint.x, groundPoint.z);
		float mag;

        // Visits every edge as the pair (j, i), starting with the closing edge from the last
        // vertex to the first, and keeps the edge point with the smallest mag.
        for (int i = 0, j = GroundRegionPolys.Length - 1; i < GroundRegionPolys.Length; j = i++)
        {
			WJUtils.ClosestPointOnLine( GroundRegionPolys[i], GroundRegionPolys[j], groundPoint2, out closetPoint, out mag);
			if (mag < minMag)
            {
				groundPoint = new Vector3(closetPoint.x, GroundHeight, closetPoint.y);
				minMag = mag;
			}
		}

		// With an empty polygon the loop never runs and the input point comes back unchanged.
		return groundPoint;
	}

	protected void OnSingleTouchBegin(Vector2 posInScreen){
		mLastScreenPos = posInScreen;
	}

	protected void OnSingleMoving(Vector2 posInScreen){
		if (!CanMove)return;
		Vector3 lastGroundPos, groundPos;
		// Both finger positions are projected with the current transform, so the change is in
		// world units; mLastScreenPos only advances when both rays hit the ground.
		if( CalcHitGroundPointByScreenPos( mLastScreenPos, out lastGroundPos) && CalcHitGroundPointByScreenPos( posInScreen, out groundPos)) {
			mDestPosition += (groundPos - lastGroundPos) * MoveRatio;
			mLastScreenPos = posInScreen;
			LimitMoving();
		}
	}

	protected void OnSingleTouchEnd(Vector2 posInScreen){
		
	}

	protected void OnDoubleTouchBegin(Vector2 focusInScreen, float d){
		// 摄像机锚点
		CalcHitGroundPointByScreenPos( focusInScreen, out mLastHitGroundPos );
		mLastScreenPos = focusInScreen;
		m2PointDistance = d;
	}

	protected void OnDoubleMoving(float d){
		if (!CanZoom)return;
		Vector3 v3;
		// A wider spread than last frame moves the target forward along the view; with ZoomInRatio
		// 1, a growth of 0.05 moves it 0.05 units.
		mDestPosition += transform.forward * (d-m2PointDistance) * ZoomInRatio;
		mDestPosition = ClampCameraDis( mDestPosition, transform.forward, MinCameraDis, MaxCameraDis );

		// Re-projects the pinch midpoint from the zoomed target; adding the difference from
		// mLastHitGroundPos below keeps the ground point under the fingers fixed while zooming.
		Vector3 oldCameraPos = GetComponent<Camera>().transform.position;
		GetComponent<Camera>().transform.position = mDestPosition;
		CalcHitGroundPointByScreenPos( mLastScreenPos, out v3 );
		GetComponent<Camera>().transform.position = oldCameraPos;

		// The anchor correction below only shifts the target parallel to the ground, so the
		// distance reported here stays valid.
		if( OnZoom != null )OnZoom( this, CalcDistanceOfPointToGround(mDestPosition) );		// 摄像机发生了缩放
		mDestPosition += mLastHitGroundPos - v3;
		m2PointDistance = d;
	}

	protected void OnDoubleTouchEnd( Vector2 focusInScreen, float d ){
		mLastScreenPos = focusInScreen;
	}

	public float CalcDistanceOfPointToGround( Vector3 pos ){
		Ray lookatRay = new Ray(pos, transform.forward);

		float dis;
		if (mGroundPlane.Raycast(lookatRay, out dis))
			return dis;
		// Zero is also returned when the view ray misses the ground.
		return 0f;
	}

	public void Pause(){
		mPause = true;
	}

	public void Play( bool needSavePos = true ){
		mPause = false;
		// Blocks input until every current finger lifts, so a touch still held when resuming does
		// not start a drag.
		mIsObstacleTouched = true;
		if( needSavePos )SavePosition();
	}

	public void SavePosition(){
		// Drops any pending movement by making the current position the target.
		mDestPosition = transform.position;
	}

	public void FixPositionToDest(){
		transform.position = mDestPosition;
	}

	// 限制性位置在指定范围内
	public void LimitTargetInViewPortRegion( Vector3 targetPosInWorld, float minvpX = 0.1f, float minvpY = 0.1f, float maxvpX = 0.9f, float maxvpY = 0.9f )
    {
		LimitTargetInViewPortRegion(targetPosInWorld, new Vector2(minvpX, minvpY), new Vector2(maxvpX, maxvpY));
	}

	public void LimitTargetInViewPortRegion(Vector3 targetPosInWorld, Vector2 screenMinViewPort, Vector2 screenMaxViewPort)
    {
		Vector3 oldCameraPos = GetComponent<Camera>().transform.position;
		GetComponent<Camera>().transform.position = mDestPosition;
		float dis;
		// Projects the target onto the ground along the line from the destination camera position,
		// so a raised target is treated as the ground point behind it.
		Ray ray = new Ray( GetComponent<Camera>().transform.position, ( targetPosInWorld - GetComponent<Camera>().transform.position ).normalized );
		mGroundPlane.Raycast(ray, out dis);
		targetPosInWorld = ray.GetPoint(dis);
		Vector2 viewPos = GetComponent<Camera>().WorldToViewportPoint(targetPosInWorld);
		Vector2 clampedViewPos = new Vector2 (Mathf.Clamp (viewPos.x, screenMinViewPort.x, screenMaxViewPort.x), Mathf.Clamp (viewPos.y, screenMinViewPort.y, screenMaxViewPort.y));

		// When the target lies outside the viewport box, the target camera shifts by the ground
		// offset from the clamped viewport point, bringing the target back to the box edge;
		// LimitMoving then applies the region limit.
		if (viewPos != clampedViewPos) {
			Vector3 v3;
			CalcHitGroundPointByViewPoint (clampedViewPos, out v3);
			mDestPosition += targetPosInWorld - v3;
		}
		GetComponent<Camera>().transform.position = oldCameraPos;

		LimitMoving();
	}

	// indo:   与MoveSmoothness有关, 如果   smooth <= 0, 可松开防止在Update中的平滑平移			default: 1
	// 立刻移动到指定位置
	public void MoveToTarget( Vector3 targetPosInWorld ){
		MoveToTarget(targetPosInWorld, new Vector2(0.5f, 0.5f));
	}

	public void MoveToTarget( Vector3 targetPosInWorld, Vector2 ancInViewPort )
    {
		Vector3 oldCameraPos = GetComponent<Camera>().transform.position;
		GetComponent<Camera>().transform.position = mDestPosition;
		Vector3 v3;
		CalcHitGroundPointByViewPoint( ancInViewPort, out v3 );
		// Moves the target so the ground point seen at ancInViewPort lands on targetPosInWorld;
		// (0.5, 0.5) centres it.
		mDestPosition += targetPosInWorld - v3;

		GetComponent<Camera>().transform.position = oldCameraPos;
		LimitMoving();
	}

	/// <summary>
	/// Keeps the ground point under the current view centre and sets the target d units back along
	/// the view ray, with d clamped to the range; it works from the current transform, not from
	/// mDestPosition.
	/// </summary>
	public void SetCameraDisToGround( float d ){
		Ray lookatRay = new Ray(transform.position, transform.forward);

		float hitGroundDis;
		mGroundPlane.Raycast(lookatRay, out hitGroundDis);
		d = Mathf.Clamp(d, MinCameraDis, MaxCameraDis);
		mDestPosition = lookatRay.GetPoint( hitGroundDis ) - transform.forward * d;
	}
}
