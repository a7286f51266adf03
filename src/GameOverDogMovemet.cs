/*
 * Walks a dog back and forth after the mission is completed. findTarget looks up the "followPoint"
 * object once a second. After GuiController.missionComplete is set, Update detaches that object
 * from its parent, and once a one-second coroutine sets waitToMove, it steers the dog between
 * target1 and target2.
 */
using UnityEngine;
using System.Collections;

public class GameOverDogMovemet : MonoBehaviour {
	GameObject target;
	public Transform target1;
	public Transform target2;
	GameObject playerTarget;
	RaycastHit hit;

	float rotationSpeed = 3f;
	float moveSpeed = 2f;
	float  waypoint=1f;
	public bool waitToMove;
	
	void Start () 
	{
		InvokeRepeating ("findTarget", 0f, 1f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
		if(GuiController.missionComplete == true)
		{
			// target is assigned only by findTarget, so a "followPoint" object must already have
			// been found by this point.
			target.transform.parent=null;
			if(waitToMove)
			{
				DogMoveAfterGameOver();
				
			}
			// A new coroutine starts on every frame of the completed state, and each one sets
			// waitToMove after one second, so the walking begins about a second after completion.
			StartCoroutine(waitToMoveDog());

	
		}


	
	}

	void findTarget()
	{
		target = GameObject.FindWithTag("followPoint");
	}

	void DogMoveAfterGameOver()
	{
		// waypoint is the current target: 1 heads to target1 and 2 to target2, flipping when
		// closer than 1 unit.
		if(waypoint==1)
		{
			float dist1=(target1.position-this.transform.position).magnitude;
			
			if(dist1>1)
			{
				
				transform.GetComponent<Animation>().Play("walk");
				
				Vector3 relativePos = (target1.position-transform.position);
				
				// Slerp by rotationSpeed*deltaTime turns only part of the way each frame (3 *
				// 0.016 ≈ 0.05 at 60 fps), and the next step moves along the current facing, so
				// the dog curves toward the point instead of snapping to face it.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
				
				this.transform.position += this.transform.forward * moveSpeed * Time.deltaTime;
				
			}
			
			if(dist1<1)
			{
				
				waypoint=2;
				
				
			}
			
			
			
		}
		else if(waypoint==2)
		{
			float dist2=(target2.position-this.transform.position).magnitude;
			
			if(dist2>1)
			{
				
				transform.GetComponent<Animation>().Play("walk");
				
				Vector3 relativePos = (target2.position-transform.position);
				
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(relativePos), rotationSpeed * Time.deltaTime);
				
				this.transform.position += this.transform.forward * moveSpeed * Time.deltaTime;
				
			}
			
			
			
			if(dist2<1)
			{
				
				waypoint=1;
				
				
			}
			
		}
	}
	
	IEnumerator waitToMoveDog()
	{
		yield return new WaitForSeconds(1f);
		waitToMove=true;
	}
}
