/// <summary>
/// Singleton that gives other code the player's life and the camera shaker.
/// </summary>
public class GameController : SingletonMonoBehaviour<GameController>
{
	public PlayerLife playerLife;
	public CameraShaker cameraShaker;
}
