using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Lets a forest animal roam to random points near it through its NavMeshAgent until it dies.
/// </summary>
public class RoamAnim1 : MonoBehaviour {

	public float wanderRadius = 10f;

	private NavMeshAgent agent;
	private Animator anim;
	private bool dead;

	void Awake ()
	{
		agent = GetComponent<NavMeshAgent>();
		anim = GetComponent<Animator>();
	}

	void Update ()
	{
		if(!dead && Vector3.Distance(transform.position, agent.destination) < 1f)
		{
			agent.destination = AIBehaviour.RandomNavSphere(transform.position, wanderRadius);
			anim.SetInteger("State", 1);
		}
	}

	/// <summary>
	/// Stops the animal where it is and plays its death.
	/// </summary>
	public void Die ()
	{
		dead = true;
		agent.destination = transform.position;
		agent.speed = 0f;
		anim.SetInteger("State", 2);
	}
}
