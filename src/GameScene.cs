using UnityEngine;

/// <summary>
/// The scene that holds the game: the round, the title screen and the shop's manager. Its
/// resources are the GameScene pack, which the loading scene has already loaded.
/// </summary>
public class GameScene : Scene
{
	/// <summary>
	/// The running game scene, compared by the title with SceneManager's current scene.
	/// </summary>
	public static GameScene m_scene = null;

	public GameScene() {}

	protected override void _InitializeScene(params object[] param) {
		m_scene = this;

		// TitleManager reads GameManager.Instance, so the game manager comes first.
		UtilityLib.CreateManager<GameManager>(this);
		UtilityLib.CreateManager<GameInputManager>(this);
		UtilityLib.CreateManager<TitleManager>(this);
		UtilityLib.CreateManager<ShopManager>(this);
	}

	/// <summary>
	/// Ready once every manager is; Manager.HasInitialized checks the children.
	/// </summary>
	protected override bool _HasInitializeScene() {
		return true;
	}
}
