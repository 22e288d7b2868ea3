/*
 * Has no fields or behavior beyond an empty public constructor.
 */
using UnityEngine;

public class GoalNetCollider : MonoBehaviour {

	public GoalNetCollider()
    {
	}
}
