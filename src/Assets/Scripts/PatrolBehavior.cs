/*
 * Walks the object round patrolPoints in order at patrolWalkSpeed, facing its target and moving on
 * within 0.5 units, wrapping to the first; it halts while Global.isPause, attack or isSucess is
 * set.
 */
using UnityEngine;

public class PatrolBehavior : MonoBehaviour
{
	public Transform[] patrolPoints;
	public AnimationClip[] patrolWalkAnimationList;
	public float patrolWalkSpeed;
	int currentPoint;

	void Start()
	{
		animation.Play(patrolWalkAnimationList[Random.Range(0, patrolWalkAnimationList.Length)].name, PlayMode.StopAll);
	}

	void Update()
	{
		if(Global.isPause || Global.attack || Global.isSucess) return;
		Vector3 target = patrolPoints[currentPoint].position;
		if(Vector3.Distance(transform.position, target) < 0.5f)
		{
			currentPoint = (currentPoint + 1) % patrolPoints.Length;
			return;
		}
		transform.forward = target - transform.position;
		transform.Translate(Vector3.forward * patrolWalkSpeed * Time.deltaTime);
	}
}
