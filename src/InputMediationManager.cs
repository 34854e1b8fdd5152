/// <summary>
/// Singleton naming which input mediator may read button presses; it starts as "player".
/// </summary>
public class InputMediationManager : SingletonMonoBehaviour<InputMediationManager>
{
	public string currentMediator = "player";

	public void SetCurrentMediator (string name)
	{
		currentMediator = name;
	}
}
