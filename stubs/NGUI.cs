// Stand-in for NGUI, not NGUI itself: the widgets, tweens and NGUITools members that the game's scripts
// call, doing their plain work (no drawing: there is no art).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UISlider : UIWidget
{
	public Transform foreground;
	float current;

	/// <summary>Clamped to 0..1, as NGUI does.</summary>
	public float value
	{
		get { return current; }
		set { current = value < 0 ? 0 : value > 1 ? 1 : value; }
	}
}

/// <summary>While enabled, moves its value from "from" to "to" over the duration, then switches itself off.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	float factor;

	protected abstract void Sample(float f);

	void Update()
	{
		factor = System.Math.Min(1, factor + Time.deltaTime / duration);
		Sample(factor);
		if (factor >= 1) enabled = false;
	}

	public void Reset()
	{
		factor = 0;
		Sample(0);
	}

	public void PlayForward()
	{
		enabled = true;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void Sample(float f) { GetComponent<UIWidget>().alpha = from + (to - from) * f; }
}

public static class NGUITools
{
	/// <summary>A null object is passed over.</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static void SetActiveChildren(GameObject go, bool state)
	{
		foreach (Transform child in go.transform) child.gameObject.SetActive(state);
	}

	/// <summary>A clone of the prefab under the parent, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}

	/// <summary>The camera whose culling mask holds the layer.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (GameObject go in Player.objects)
		{
			Camera camera = go.GetComponent<Camera>();
			if (camera != null && go.activeInHierarchy && (camera.cullingMask & (1 << layer)) != 0) return camera;
		}
		return null;
	}
}
