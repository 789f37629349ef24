using UnityEngine;

/// <summary>
/// Global references to objects that live across scenes. CommonSettings registers itself here in
/// Awake.
/// </summary>
public static class ObjectReferences
{
	public static CommonSettings commonSettings;
}
