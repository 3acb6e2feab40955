using UnityEngine;

/// <summary>
/// Moves the camera along the intro, win or game over path; each path is a Transform whose
/// children are its points, in world positions, passed at an even pace over Duration seconds.
/// </summary>
public class CameraSplineController : MonoBehaviour
{
	public Transform IntroPath;
	public Transform WinPath;
	public Transform GameOverPath;
	public float Duration = 3;

	private Transform path;
	private float elapsed;
	private OnEndCallback endCallback;

	/// <summary>
	/// The callback is called once, when the camera reaches the end of the path.
	/// </summary>
	public void PlayIntro(OnEndCallback callback)
	{
		PlayPath(IntroPath, callback);
	}

	public void PlayWin()
	{
		PlayPath(WinPath, null);
	}

	public void PlayGameOver()
	{
		PlayPath(GameOverPath, null);
	}

	private void PlayPath(Transform newPath, OnEndCallback callback)
	{
		path = newPath;
		endCallback = callback;
		elapsed = 0;
		transform.position = PositionAt(0);
	}

	private void Update()
	{
		if (path == null)
		{
			return;
		}
		elapsed += Time.deltaTime;
		float progress = Mathf.Clamp01(elapsed / Duration);
		transform.position = PositionAt(progress);
		if (progress >= 1)
		{
			path = null;
			OnEndCallback callback = endCallback;
			endCallback = null;
			if (callback != null)
			{
				callback();
			}
		}
	}

	/// <summary>
	/// The place at progress 0 to 1, each segment between two points taking an equal share.
	/// </summary>
	private Vector3 PositionAt(float progress)
	{
		int last = path.GetChildCount() - 1;
		float position = progress * last;
		int index = Mathf.Min(Mathf.FloorToInt(position), last);
		int next = Mathf.Min(index + 1, last);
		return Vector3.Lerp(path.GetChild(index).position, path.GetChild(next).position, position - index);
	}
}
