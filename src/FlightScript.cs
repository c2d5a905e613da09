using UnityEngine;

public class FlightScript : MonoBehaviour {
	//Variables
	public float AmbientSpeed = 100.0f;
	public float RotationSpeed = 100.0f;
	public string joystickID = "LeftJoystick";
	//Startup
	void Start () {

	}
	void Update () {

	}
	void FixedUpdate () {
		//Update functions and controls
		UpdateFunction();
	
	}

	void UpdateFunction(){
		//Define variables
		Vector2 position = dfTouchJoystick.GetJoystickPosition(joystickID);
		Quaternion rotation = Quaternion.identity;
		float roll = 0.0f;
		float pitch = 0.0f;
		float yaw = 0.0f;
		//Assign roll depending on device rotation
		roll = (Input.acceleration.x * (Time.fixedDeltaTime * 50.0f));
		//Assign pitch and yaw depending on input axes
		pitch = position.y * (Time.fixedDeltaTime * RotationSpeed);
		yaw = position.x * (Time.fixedDeltaTime * RotationSpeed);

		//Assign new rotation
		rotation.eulerAngles = new Vector3(-pitch,yaw,-roll);
		//Adjust rotation
		rigidbody.rotation *= rotation;
		//Forward vector
		Vector3 forwardForce = Vector3.forward;
		forwardForce = rigidbody.rotation * forwardForce;
		//Push model forward along the forward vector at a constant speed.
		rigidbody.velocity = forwardForce * (Time.fixedDeltaTime * AmbientSpeed);	

	}
	

}
