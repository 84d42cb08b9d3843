/*
 * Every frame, this sets the NavMeshAgent's destination to Target's current position.
 */
using UnityEngine;

public class SampleNavMesh : MonoBehaviour
{
	public Transform Target;
	private NavMeshAgent Agent;
	private void Start()
	{
		Agent = this.GetComponent<NavMeshAgent>();
	}
	private void Update()
	{
		Agent.SetDestination(Target.position);
	}
}
