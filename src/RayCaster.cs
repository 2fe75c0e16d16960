/*
 * Each frame casts a ray from this object toward DirectionObj, up to RayLength, and logs which
 * tagged body part it struck. A Player caster hits only the "Enemy" layer and an AI caster only
 * the "Player" layer. If both flags are set, Player wins; with neither set, no ray is cast.
 */
using UnityEngine;

public class RayCaster : MonoBehaviour 
{
	public bool Player;
	public bool AI;
	public Transform DirectionObj;
	public float RayLength;
	
	Vector3 RaycastDir;
	RaycastHit Hit_Obj;
	int Layermask_Val;

	void Update()
	{
		if(Player)
			CastRay_Player();
		else if(AI)
			CastRay_AI();
	}


	public void ParticleGenerate()
	{
	}

	public void CastRay_Player()
	{
		// The mask is rebuilt on every call.
		Layermask_Val = LayerMask.GetMask(new string[]{"Enemy"});
		
		// Not normalized: the raycast still stops at RayLength, but the debug line is RayLength
		// times the distance to DirectionObj.
		RaycastDir = (DirectionObj.position - transform.position);
		
		Debug.DrawRay(transform.position, RaycastDir * RayLength, Color.red);
		
		// Tags not listed below are ignored.
		if (Physics.Raycast(transform.position, RaycastDir, out Hit_Obj, RayLength, Layermask_Val))
		{
			switch(Hit_Obj.collider.tag)
			{
			case "AI_Hand_R":
				Debug.Log("HANDDDD_R");
				ParticleGenerate();
				break;
				
			case "AI_Hand_L":
				Debug.Log("HANDDDD_L");
				ParticleGenerate();
				break;

			case "AI_Leg_R":
				Debug.Log("HANDDDD_R");
				ParticleGenerate();
				break;
				
			case "AI_Leg_L":
				Debug.Log("HANDDDD_L");
				ParticleGenerate();
				break;

			case "AI_Chest":
				Debug.Log("HANDDDD_R");
				ParticleGenerate();
				break;

			case "AI_Head":
				Debug.Log("HANDDDD_L");
				ParticleGenerate();
				break;
			}
		}		
	}







	public void CastRay_AI()
	{
		Layermask_Val = LayerMask.GetMask(new string[]{"Player"});
		
		RaycastDir = (DirectionObj.position - transform.position);
		
		Debug.DrawRay(transform.position, RaycastDir * RayLength, Color.red);

		// Unlisted tags fall to default and are logged as they are.
		if (Physics.Raycast(transform.position, RaycastDir, out Hit_Obj, RayLength, Layermask_Val))
		{
			switch(Hit_Obj.collider.tag)
			{
			case "Player_Hand_R":
				Debug.Log("HANDDDD_R");
				break;
				
			case "Player_Hand_L":
				Debug.Log("HANDDDD_L");
				break;
				
			case "Player_Leg_R":
				Debug.Log("HANDDDD_R");
				break;
				
			case "Player_Leg_L":
				Debug.Log("HANDDDD_L");
				break;
				
			case "Player_Chest":
				Debug.Log("HANDDDD_R");
				break;
				
			case "Player_Head":
				Debug.Log("HANDDDD_L");
				break;

			default:
				Debug.Log (Hit_Obj.collider.tag);
				break;
			}
		}
	}
}
