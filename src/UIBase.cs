/// <summary>
/// What UI_Manage asks of every screen; Show is not part of it, since the screens take their
/// creator in Show.
/// </summary>
public interface UIBase
{
	void Hide();
	void EnableButtons();
	void DisableButtons();
	bool IsShowing();
}
