/*
 * Moves the player's box collider by a requested step without passing through surfaces on
 * collisionMask, by casting rays from its edges before translating. Rays from three points along
 * the top or bottom shorten the vertical step and set grounded. Rays from three points along the
 * leading side shorten the horizontal step. When airborne, a diagonal ray from the leading corner
 * cancels vertical motion if it would hit. It also sets the jumping animation, and after a fall
 * event it flags playerDied once the player is 20 pixels below the screen.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider))]
[RequireComponent (typeof (Animator))]
public class PlayerPhysics : MonoBehaviour {
	private GameObject cam;
	private BoxCollider myCollider;
	private Vector3 mySize, myCentre;
	private Vector2 myPosition;
	public LayerMask collisionMask;
	private int collisionDivisionsX = 3, collisionDivisionsY = 3;
	/// <summary>
	/// Gap left between the collider and a surface when a step is shortened.
	/// </summary>
	private float skin = .005f;
	
	[HideInInspector]
	public bool grounded, hitWall, movementStopped;
	
	private Ray ray;
	private RaycastHit hit;
	
	public GameObject playerModel;
	private Animator anim;
	public bool playerDied;
	private bool hasFallen;
	private Vector2 myResetPosition;


	// Use this for initialization
	void Start () {
		cam = GameObject.FindWithTag ("MainCamera");
		myCollider = GetComponent<BoxCollider>();
		myResetPosition = GameObject.FindWithTag("Respawn").transform.position;
		mySize = myCollider.size;
		myCentre = myCollider.center;
		anim = playerModel.GetComponent<Animator>();
		GameManager.OnPlayAgain += Reset;
		FallenDetection.OnFallen += HandleOnFallen;
	}
	
	public void Reset() {
		hasFallen = false;
		playerDied = false;
		transform.position = myResetPosition;
	}
	
	public void Move (Vector2 moveAmount) {
		float deltaY = moveAmount.y;
		float deltaX = moveAmount.x;
		myPosition = transform.position;
		grounded = false;
		
		// Vertical collision detection
		for(int i = 0; i < collisionDivisionsX; i++) {
			float directionY = Mathf.Sign(deltaY);
			// Spreads the rays evenly across the width: with 3 divisions, i = 0, 1, 2 gives the
			// left edge, the centre and the right edge.
			float x = myPosition.x + myCentre.x - mySize.x / 2 + mySize.x / (collisionDivisionsX - 1) * i;
			float y = myPosition.y + myCentre.y + mySize.y / 2 * directionY;
			
			ray = new Ray(new Vector2(x,y), new Vector2(0,directionY));
			Debug.DrawRay(ray.origin, ray.direction);
			
			// The ray length is the step plus skin. A hit shortens the step so the collider stops
			// skin short of the surface; for example, a hit at 0.105 gives a step of 0.1.
			if(Physics.Raycast(ray, out hit, Mathf.Abs(deltaY) + skin, collisionMask)) {
				float dist = Vector3.Distance (ray.origin, hit.point);
				if(dist > skin) {
					deltaY = dist * directionY - skin * directionY;
				} else {
					deltaY = 0f;
				}
				
				// Set on any vertical hit, upward as well as downward.
				grounded = true;
				break;
			}
		}
		
		// horizontal collision detection
		for(int i = 0; i < collisionDivisionsY; i++) {
			float directionX = Mathf.Sign(deltaX);
			float x = myPosition.x + myCentre.x + mySize.x / 2 * directionX;
			float y = myPosition.y + myCentre.y - mySize.y / 2 + mySize.y / (collisionDivisionsY - 1) * i;
			
			ray = new Ray(new Vector2(x,y), new Vector2(directionX,0));
			Debug.DrawRay(ray.origin, ray.direction);
			
			if(Physics.Raycast(ray, out hit, Mathf.Abs(deltaX) + skin, collisionMask)) {
				float dist = Vector3.Distance (ray.origin, hit.point);
				if(dist > skin) {
					deltaX = dist * directionX - skin * directionX;
				} else {
					deltaX = 0f;
					hitWall = true;
				}
				break;
			}
		}
		
		if(!grounded) {
			Vector3 playerDirection = new Vector3(deltaX, deltaY);
			Vector3 originPoint = new Vector2(myPosition.x + myCentre.x + mySize.x / 2 * Mathf.Sign(deltaX), myPosition.y + myCentre.y + mySize.y / 2 * Mathf.Sign(deltaY));
			ray = new Ray(originPoint, playerDirection.normalized);
			if(Physics.Raycast(ray, Mathf.Sqrt(deltaX * deltaX + deltaY * deltaY), collisionMask)) {
				deltaY = 0f;
			}
		}
		
		Vector2 playerAmountToMove = new Vector2(deltaX, deltaY);
		
        if(grounded) {
			anim.SetBool("jumping", false);
		}
		else {
			anim.SetBool("jumping", true);
		}
		
		transform.Translate(playerAmountToMove, Space.World);
		
		if (hasFallen && !playerDied) {
			if(cam.camera.WorldToScreenPoint(transform.position).y <= -20f) {
				playerDied = true;
			}
		}
	}

	void HandleOnFallen () {
		if(!hasFallen) {
			hasFallen = true;
		}
	}

}
