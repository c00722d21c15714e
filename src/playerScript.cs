using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Player script.
/// 
/// Core Script Functionality:
/// This C# file is the player script. It is attached to the player game object
/// in the UnityScene. The functionality that is defined here is as follows:
/// 
/// 1) Player Movement
/// 		Using keyboard inputs, the player gameobject is able to make movements
/// 		using values of a local 3D vector. This functionality is held under 
/// 		Update().
/// 2) Player collision interactions
/// 		Using the "OnTriggerEnter()" function provided by Unity, we are able to 
/// 		initialize different interactions with objects based on the provided text.
/// 		
/// </summary>
public class playerScript : MonoBehaviour
{
		/// <summary>
		/// Assigned once in Start; Update dereferences it every frame, so the object must carry a
		/// CharacterController.
		/// </summary>
		CharacterController controller;
		public GameObject gameOver;
		public float health = 1;
		public GameObject popUpWindow; 
		public int facing = 1; //1 = Right, -1 = Left
		public System.Collections.Generic.List<string> inventory;

		public float speed = 6.0F;
		public float jumpSpeed = 12.0F;
		public float gravity = 20.0F;
		private Vector3 moveDirection = Vector3.zero;
	
		private bool canMove = true; //Logic variable to allow or prevent player movement
		
		void Start ()
		{
				//Get the character controller from the created gameobject in Unity
				controller = GetComponent<CharacterController>();
		}
	
		void Update ()
		{
			//find the object in hierarchy named "compile"
			/*
			 * if object named "compile" exists
			 * 	canMove = false
			 * if object named "compile" does not exist:
			 * 	canMove = true
			 * 
			 * Reason: Player should not be able to move when code compiling interface is present
			 */

		GameObject compileButton = universalFunctions.universalObjectSearch("compile");

		if (compileButton != null) {
			canMove = false;
		} else if (compileButton == null) {
			canMove = true;
		}

		// When health drops to zero or below, the game-over object is spawned and this object is
		// destroyed; Destroy takes effect at end of frame, so movement still runs this frame.
		if (health <= 0) {
			Instantiate (gameOver);
			Destroy (this.gameObject);
		}
	
		//Check if the player can move
		if (canMove) {
			//Check if the character is touching the ground as well as its controller
			if (controller.isGrounded) {
				/*
				 * To edit the capability of a moving character, alter the code below
				 * The language used for the movement of the character is 3D vectors
				 */
				moveDirection = new Vector3 (Input.GetAxis("Horizontal"), 0, 0);
	    		// Converts the axis input from local to world space, so a rotated player moves
	    		// along its own facing.
	    		moveDirection = transform.TransformDirection(moveDirection);
	    		moveDirection *= speed;
	    	// GetKeyDown is true only on the frame the key goes down, so holding "z" gives a
	    	// single jump.
	    	if (Input.GetKeyDown ("z")) {
				moveDirection.y = jumpSpeed;
						}
				}else{
					//Horizontal movement allows user to maneuver through the air
					moveDirection.x = Input.GetAxis ("Horizontal") * speed;
				}
			// Gravity is applied every frame, grounded or not; with gravity 20 and jumpSpeed 12,
			// upward speed reaches zero after about 0.6 seconds.
			moveDirection.y -= gravity * Time.deltaTime;
			// Velocity is scaled by deltaTime here, so speed, jumpSpeed and gravity are per-second
			// values.
			controller.Move(moveDirection * Time.deltaTime);
			}
		}
	
		void OnTriggerEnter(Collider col){
				/* 
				 * COLLISION INTERACTION LEVEL 1:
				 * 
				 * When Player interacts with an object named "Lava", decrement health by 1
				 * 
				 * COLLISION INTERACTION LEVEL 2:
				 * 
				 * When Player interacts with an object named "LockedDoor", check if the player has a key
				 * Inside of the player inventory right now, we are only checking for an object named "Key"
				 * 
				 * If player has the key, open the door (destroy it from the map for now).
				 * 
				 */
				if (col.gameObject.name.Contains ("lava")) {
						// Each separate trigger entry costs one health point; with the default
						// health of 1, one touch ends the game.
						health--; //Decrement Player Health by 1
				}
		
				if (col.gameObject.name.Contains ("lockedDoor")) {
			// Without a key in the inventory the locked message shows, whatever is in the scene.
			if (!inventory.Contains ("key")) {
				createWindow ("Door is locked, you need a key", string.Empty);
			} else if (universalFunctions.universalObjectSearch ("key") == null) {
							Destroy (col.gameObject); //Remove door from game, visually simulating unlocking of the door
				}
						}
		}
	
		/// <summary>
		/// Knowing that we want this to happen multiple times, we are creating a function that allows
		/// a player to clone the pop up window
		/// </summary>
		public void createWindow(string text, string type){
				// Only one pop-up at a time: the call does nothing while any object named with
				// "PopUpWindow" exists, so that message is dropped.
				if (universalFunctions.universalObjectSearch ("PopUpWindow") == null) {
			// Fields are written on the prefab itself before cloning, so the clone copies them and
			// the prefab keeps the last values.
			popUpWindow.GetComponent<PopUpWindowScript> ().text = text;
			popUpWindow.GetComponent<PopUpWindowScript> ().type = type;
						Instantiate (popUpWindow);
				}
		}
}
