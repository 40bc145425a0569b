/*
 * Parameterless callbacks that Mom and MomGrabbedFeedback use to signal that a grab has finished.
 */
namespace Game
{
	public delegate void MomDelegate();
	public delegate void MomFeedbackDelegate();
}
