// Stand-in for the Mathfx easing helper: Berp eases from start to end, overshooting once (past end
// from value 1/3) and settling, and gives exactly end only once value reaches 1.
using UnityEngine;

public static class Mathfx
{
	public static float Berp(float start, float end, float value)
	{
		float t = Mathf.Clamp01(value);
		if (t >= 1f) return end;
		float eased = 1f - (1f - t) * (1f - t) * (float)System.Math.Cos(1.5f * Mathf.PI * t);
		return start + (end - start) * eased;
	}
}
