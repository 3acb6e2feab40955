using UnityEngine;

/// <summary>
/// Moves its object along one trajectory of TrajectoriesGroup, in straight lines from point to
/// point, placed around ReferenceObject. After the last point a new loop heads back to the first;
/// at the end of the last loop it stays where it is.
/// </summary>
public class SplineController : MonoBehaviour
{
	public Transform TrajectoriesGroup;
	public int TrajectoryIndex;
	public Transform ReferenceObject;
	public float SpeedFactor = 1;
	public int Loops = 1;
	public Vector3 SplineOffset;
	public Quaternion Angle = Quaternion.identity;

	/// <summary>
	/// Units per second, before SpeedFactor.
	/// </summary>
	public float Speed = 10;

	private Transform trajectory;
	private int targetIndex;
	private int loopsDone;
	private bool finished;

	// The fields are set by Level right after Instantiate, so they are read here, not in Awake.
	private void Start()
	{
		trajectory = TrajectoriesGroup.GetComponent<SplineManager>().Trajectories[TrajectoryIndex];
		transform.position = PointPosition(0);
	}

	private void Update()
	{
		float step = Speed * SpeedFactor * Time.deltaTime;
		while (!finished && step > 0)
		{
			Vector3 target = PointPosition(targetIndex);
			float distance = Vector3.Distance(transform.position, target);
			if (distance > step)
			{
				transform.position = Vector3.Lerp(transform.position, target, step / distance);
				step = 0;
			}
			else
			{
				transform.position = target;
				step -= distance;
				NextPoint();
			}
		}
	}

	private void NextPoint()
	{
		if (targetIndex < trajectory.GetChildCount() - 1)
		{
			targetIndex++;
			return;
		}
		loopsDone++;
		if (loopsDone >= Loops)
		{
			finished = true;
		}
		else
		{
			targetIndex = 0;
		}
	}

	/// <summary>
	/// Where point index of the trajectory lies now; the reference object may have moved.
	/// </summary>
	private Vector3 PointPosition(int index)
	{
		Vector3 reference = ReferenceObject != null ? ReferenceObject.position : Vector3.zero;
		return reference + Angle * trajectory.GetChild(index).localPosition + SplineOffset;
	}
}
