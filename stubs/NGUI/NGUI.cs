// Small replacement of the NGUI members that the game's scripts call. Tweens end at once: a
// TweenPosition puts its object at "to" when played forward and at "from" when played in reverse.
using UnityEngine;

public class UIButton : MonoBehaviour {
	// The button being clicked.
	public static UIButton current;
}

public class UISlider : MonoBehaviour {
	public float value;
}

public class UISprite : MonoBehaviour {
}

public class UIScrollView : MonoBehaviour {
}

public class SpringPanel : MonoBehaviour {
	public Vector3 target;
}

public enum Direction { None, Forward, Reverse }

public class UITweener : MonoBehaviour {

	// Which way the tween last played.
	public Direction direction;

	public void PlayForward () {
		Play(Direction.Forward);
	}

	public void PlayReverse () {
		Play(Direction.Reverse);
	}

	protected virtual void Play (Direction way) {
		direction = way;
	}
}

public class TweenPosition : UITweener {

	public Vector3 from, to;

	protected override void Play (Direction way) {
		base.Play(way);
		gameObject.transform.localPosition = way == Direction.Forward ? to : from;
	}
}

public class TweenScale : UITweener {
	public Vector3 from, to;
}

public class TweenAlpha : UITweener {
	public float from, to;
}
