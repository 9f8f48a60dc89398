namespace AnimationOrTween {
/// <summary>
	/// Movement direction for animations.
	/// </summary>
  public enum Direction
  {
    /// <summary>
    /// Toggle and Forward take their values from their position after Reverse = -1, so they become
    /// 0 and 1.
    /// </summary>
    Reverse = -1,
    /// <summary>
    /// DisableCondition uses the same -1, 0, 1 numbering as Direction.
    /// </summary>
    Toggle,
    Forward,
  }


	/// <summary>
	/// This determines whether animation
	/// will play/disable the game object if
	/// the game object is deactivated.
	/// </summary>

	public enum DisableCondition
	{
		// The game object will be disabled if the animation
		// is played in the reverse direction.
		DisableAfterReverse = -1,

		// Game object's active state won't be touched.
		// Animation will not play if the game object is initially deactivated.
		DoNotDisable = 0,

		// Game object will be disabled if the tween hits the end of the animation.
		DisableAfterForward = 1,
	}


	/// <summary>
	/// This determines whether animation will play even if
	/// the game object it's attached to is inactive.
	/// </summary>
	public enum EnableCondition
	{
		// The game object's active state won't be affected. The tween gets ignored.
		DoNothing = 0,

		// The game object is activated, and then the animation is resumed.
		EnableThenPlay = 1,
	}
}
