// Stand-in for 2D Toolkit's sprite, text mesh and sprite animator: a colour (its alpha is what the
// scripts change) and a playing flag. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : Component {
	public Color color = new(1, 1, 1, 1);
}

public class tk2dTextMesh : Component {
	public Color color = new(1, 1, 1, 1);
}

public class tk2dSpriteAnimator : Component {
	public bool Playing;
	public void Play () => Playing = true;
}
