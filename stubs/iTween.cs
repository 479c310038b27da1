// Small working replacement of the iTween tween library, not the library: MoveTo and RotateTo run
// on the target as a component and take it linearly, over game time, to the given position or
// angles (the short way round), ending exactly on them; a newer tween of a kind replaces the older.
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool rotate, begun;
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time) { Launch(target, false, position, time); }
	public static void RotateTo(GameObject target, Vector3 angles, float time) { Launch(target, true, angles, time); }

	static void Launch(GameObject target, bool rotate, Vector3 to, float time)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween && ((iTween)c).rotate == rotate)
				target.components.Remove(c);
		iTween tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.to = to;
		tween.time = time;
	}

	void Update()
	{
		if (!begun)
		{
			begun = true;
			from = rotate ? transform.eulerAngles : transform.position;
			if (rotate)
				to = from + new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), Turn(from.z, to.z));
		}
		elapsed += Time.deltaTime;
		bool done = elapsed >= time - 0.0001f;
		Vector3 now = done ? to : Vector3.Lerp(from, to, elapsed / time);
		if (rotate)
			transform.eulerAngles = now;
		else
			transform.position = now;
		if (done)
			gameObject.components.Remove(this);
	}

	static float Turn(float from, float to)
	{
		float turn = (to - from) % 360;
		return turn > 180 ? turn - 360 : turn < -180 ? turn + 360 : turn;
	}
}
