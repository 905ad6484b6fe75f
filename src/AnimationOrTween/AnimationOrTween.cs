namespace AnimationOrTween
{
	/// <summary>
	/// Which direction to play the animation in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Values are signed so that multiplying by the direction flips playback; Toggle is 0 and
		/// means reverse the current direction.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do with the collider if the animation is playing in reverse.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction, so comparing the two tells whether the finished play
		/// direction should disable the collider.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do if the object is disabled when the event to play the animation gets triggered.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		/// <summary>
		/// Plays even though the object stays disabled.
		/// </summary>
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Events that trigger animations.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The True and False variants fire only for that state of the paired event, while the
		/// plain ones fire for both.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
