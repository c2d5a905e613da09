/*
 * Marks a missile target on each physics step. Among enemies whose colliders lie within 100 units
 * of the OverlapSpherePosition object, it picks the one nearest the player that is not already
 * flagged onTargeted and records it in closestTarget. Targets are signalled through each enemy's
 * IsTargeted.onTargeted flag.
 */
using UnityEngine;
public class missileControl : MonoBehaviour {
	float currentDistance;
	float oldDistance;
	private GameObject [] target;
	Vector3 DistanceDifference;
	Vector3 playerPosition;
	private float speed=200f;
	public GameObject closestTarget;
	public GameObject overLapSphereObject;
	public bool missileLaunched;
	private Collider[] colliderArray;
	private GameObject [] allEnemies;
	void Awake()
	{	
		
	}
	
	void Start () {
		overLapSphereObject = GameObject.Find("OverlapSpherePosition");
	}
	void FixedUpdate()
	{
		oldDistance=Mathf.Infinity;
		playerPosition=GameObject.FindGameObjectWithTag("Player").transform.position;
				
		colliderArray=Physics.OverlapSphere(overLapSphereObject.transform.position,100f);

		allEnemies=GameObject.FindGameObjectsWithTag("Enemy");
				
		// Clears the flag of every enemy that differs from at least one collider found in the
		// sphere; every Enemy-tagged object needs an IsTargeted component.
		for(int i=0; i<allEnemies.Length;i++)
		{
			for(int count=0; count <colliderArray.Length; count++)
			{
				if(allEnemies[i]!=colliderArray[count].gameObject)
				allEnemies[i].GetComponent<IsTargeted>().onTargeted=false;
			}
		}
		
		for(int count=0; count<colliderArray.Length; count++) { 
			
			if(colliderArray[count].gameObject.tag=="Enemy") { 

				GameObject target=colliderArray[count].gameObject;
				DistanceDifference =target.transform.position-playerPosition;
				// Squared distance keeps the ordering without a square root: enemies 3 and 4 units
				// away give 9 and 16, so the first is kept.
				currentDistance = DistanceDifference.sqrMagnitude;
				
				if (currentDistance < oldDistance && !target.GetComponent<IsTargeted>().onTargeted) { 
					
					if(closestTarget!=null)
					closestTarget.GetComponent<IsTargeted>().onTargeted=false;
					closestTarget = target;
					oldDistance = currentDistance;
					target.GetComponent<IsTargeted>().onTargeted=true;
					if(closestTarget==null && colliderArray.Length!=0)
					closestTarget=colliderArray[0].gameObject;
				}
			}
		} 
		
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color=Color.red;
	}
}
