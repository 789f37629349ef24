// Stand-in for 2D Toolkit's tk2dSpriteAnimator, not the package itself: there is no art to animate, so it
// only keeps whether its clip is playing.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }

	public void Play()
	{
		Playing = true;
	}
}
