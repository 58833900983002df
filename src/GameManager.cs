/// <summary>
/// Carries the chosen colour and the screw and box flags from scene to scene: one object for the
/// whole run, so it outlives every scene.
/// </summary>
public class GameManager {

	public static readonly GameManager Instance = new GameManager ();

	public bool mobile, screw1, screw2;
	public bool green, feroza, yellow, red, purple;
}
