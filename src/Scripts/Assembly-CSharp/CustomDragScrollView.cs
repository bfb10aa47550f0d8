/// <summary>
/// `UIDragScrollView` with an empty `OnDisable`, so disabling it does nothing here.
/// </summary>
public class CustomDragScrollView : UIDragScrollView
{
	private void OnDisable()
	{
	}
}
