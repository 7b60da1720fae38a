/*
 * Makes a mesh object splittable by a plane. Cut turns the world plane into local space, has
 * LBMeshCutter build two meshes, clones this object once for each half and destroys the original.
 * Each clone runs its own Start, where InitForce either pushes it along its cut direction or, if
 * its mass is at or below DiscardMinMass, throws it and destroys it after DiscardDelay.
 */
using UnityEngine;

public class LBCuttingTool : MonoBehaviour {
	public float CutForce = 100f;

	public bool IsAutoDiscard = true;
	public float DiscardMinMass = 0.1f;
	public Vector3 DiscardForceDir = Vector3.one;
	public float DiscardForceScale = 1f;
	public float DiscardDelay = 2f;
	public bool IsCollision;	// 碎片之间碰撞!
	public bool IsDebug;

	public Vector2 SectionUvOffset = Vector2.zero;
	public Vector2 SectionUvSize = Vector2.one;

	public bool IsQuad = true;
	public bool IsCenter = true;

	protected Vector3 mCutForceDir = Vector3.zero;
	protected MeshFilter mMeshFilter;
	protected LBMeshCutter mMeshCutter;

	/// <summary>
	/// Stays true until InitForce clears it, so Cut does nothing before Start or on pieces marked
	/// for discard.
	/// </summary>
	protected bool mIsLocked = true;
	/// <summary>
	/// Bounds-box volume of the mesh at Start, used as the reference for sharing mass among its
	/// pieces.
	/// </summary>
	protected float mVolume = 1f;

	void Start() {
		mMeshCutter = new LBMeshCutter();
		mMeshFilter = GetComponent<MeshFilter>();
		if (mMeshFilter == null || gameObject.GetComponent<MeshCollider>() == null)
        {
			Debug.LogError("Need MeshFilter and MeshCollider!");
		} else {
			Vector3 size = mMeshFilter.mesh.bounds.size;
			mVolume = size.x * size.y * size.z;
		}

		InitForce();
	}

	void OnDrawGizmos() {
		if (IsDebug) {
			Gizmos.color = Color.black;
			Gizmos.DrawSphere(GetComponent<Rigidbody>().worldCenterOfMass, 0.3f);
		}
	}

	//private inner 
	protected void DoDestroy() {
		if (mMeshFilter) GameObject.Destroy (mMeshFilter.mesh);
		GameObject.Destroy (gameObject);
	}

	protected void InitForce() {
		if(GetComponent<Rigidbody>()) {
			float massFactor = GetComponent<Rigidbody>().mass / 1f;
			if (IsAutoDiscard &&  GetComponent<Rigidbody>().mass <= DiscardMinMass) {
				// The stored local cut direction is turned into world space before DiscardForceDir
				// is added, because AddForce works in world space.
				Vector3 f = transform.localToWorldMatrix.MultiplyVector(mCutForceDir);
				GetComponent<Rigidbody>().AddForce( (f + DiscardForceDir)*DiscardForceScale*massFactor );
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;


				// Unless IsCollision is set, discarded pieces become triggers and pass through
				// other colliders.
				gameObject.GetComponent<Collider>().isTrigger = !IsCollision;
				Invoke("DoDestroy", DiscardDelay);
			}else {
				mIsLocked = false;
				GetComponent<Rigidbody>().AddRelativeForce(mCutForceDir * massFactor * CutForce);
			}
		}else
			mIsLocked = false;
	}

	protected GameObject CreateNewObject(Mesh mesh, Vector3 force) {
		GameObject o = Instantiate(gameObject);
		o.layer = gameObject.layer;
		o.transform.parent = gameObject.transform.parent;
		o.transform.localPosition = gameObject.transform.localPosition;
		o.transform.localRotation = gameObject.transform.localRotation;

		o.GetComponent<MeshFilter>().mesh = mesh;
		o.GetComponent<MeshCollider>().sharedMesh = mesh;

		if (GetComponent<Rigidbody>() != null) {
			float oNewVolume = mesh.bounds.size.x * mesh.bounds.size.y * mesh.bounds.size.z;
			// Mass is split in proportion to bounds volume: mass 2, original volume 8 and a piece
			// volume of 3 give 0.75. Bounds of the halves can overlap, so their masses need not
			// add up to the original.
			float xMass = GetComponent<Rigidbody>().mass * oNewVolume / mVolume;

			o.GetComponent<Rigidbody>().mass = xMass;
			o.GetComponent<LBCuttingTool>().mCutForceDir = force;
		}

		return o;
	}

	//Public ...
	public float QueryVolume() {
		return mVolume;
	}

	public void Cut(Plane p, out GameObject retGo1, out GameObject retGo2) {
		retGo1 = null;
		retGo2 = null;

		if(mIsLocked) 
			return;
		
		Mesh meshOut1;
		Mesh meshOut2;
		Plane localPlane;

		// p.normal * -p.distance is the point of the plane closest to the world origin.
		Vector3 localPlanePoint = transform.InverseTransformPoint(p.normal * -p.distance);
		Vector3 localPlaneNormal = transform.InverseTransformDirection(p.normal);
		// Scaling by lossyScale keeps the local normal perpendicular to the plane under
		// non-uniform scale.
		localPlaneNormal.Scale(transform.lossyScale);
		localPlaneNormal.Normalize();

		localPlane = new Plane(localPlaneNormal, localPlanePoint);

		mMeshCutter.CutMesh(mMeshFilter.mesh, localPlane, out meshOut1, out meshOut2, SectionUvOffset, SectionUvSize, IsQuad, IsCenter);
		GetComponent<MeshCollider>().sharedMesh = null;
		// The two halves receive opposite local normals as their push direction.
		retGo1 = CreateNewObject(meshOut1, -localPlaneNormal);
		retGo2 = CreateNewObject(meshOut2, localPlaneNormal);
		Destroy(mMeshFilter.mesh);
        
		// Removes the original at once, so only the two new pieces exist when the caller gets
		// them.
		DestroyImmediate(gameObject);
	}

}
