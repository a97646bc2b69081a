using UnityEngine;
using System.Collections;

/// <summary>
/// Named camera places that can be set at once with ApplyInstantCameraTransform.
/// </summary>
public enum CutsceneCameraTransform
{
	AGR2_MAINMENU
}

/// <summary>
/// Where the camera sits for each menu.
/// </summary>
[System.Serializable]
public class MenuCameraTransforms
{
	public Transform MainMenu;
	public Transform Missions;
}

/// <summary>
/// Scene root of the game: readies the world, moves the camera between menus, shows the selected
/// rider and bike, and pauses obstacle sounds.
/// </summary>
public class csGranRun : MonoBehaviour
{
	public static csGranRun Instance;

	public Transform GameCamera;
	public MenuCameraTransforms MenuCamTransforms;
	public BMXCharaceBikeManager CharacterBikeManager;
	public GameObject CharacterHolder;
	public GameObject ObstacleHolder;

	// Seconds a camera move takes.
	const float CAMERA_MOVE_TIME = 0.5f;

	// Each camera move takes a new number; a running move stops once the number has moved on.
	int m_CameraMoveId = 0;

	GameObject m_Character;
	GameObject m_Bike;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// Initialise runs once; LoadEnvironment skips a theme that is already loaded.
		BMXEnvironmentManager.Instance.Initialise();
		BMXEnvironmentManager.Instance.LoadEnvironment(GameData.CurrentTheme);
	}

	/// <summary>
	/// Moves the camera to the target's position and rotation over CAMERA_MOVE_TIME, replacing
	/// any move still running.
	/// </summary>
	public void ApplyCameraTransform(Transform target)
	{
		m_CameraMoveId++;
		StartCoroutine(MoveCamera(target, m_CameraMoveId));
	}

	IEnumerator MoveCamera(Transform target, int id)
	{
		Vector3 startPos = GameCamera.position;
		Quaternion startRot = GameCamera.rotation;
		float t = 0;
		while (t < 1f)
		{
			yield return null;
			// A newer move or an instant placement has taken over.
			if (id != m_CameraMoveId)
				yield break;

			t += Time.deltaTime / CAMERA_MOVE_TIME;
			if (t > 1f)
				t = 1f;
			GameCamera.position = Vector3.Lerp(startPos, target.position, t);
			GameCamera.rotation = Quaternion.Lerp(startRot, target.rotation, t);
		}
	}

	/// <summary>
	/// Places the camera at the named place at once, stopping any move in progress. The rotation
	/// is copied too when applyRotation is true.
	/// </summary>
	public void ApplyInstantCameraTransform(CutsceneCameraTransform which, bool applyRotation)
	{
		m_CameraMoveId++;
		Transform target = null;
		switch (which)
		{
			case CutsceneCameraTransform.AGR2_MAINMENU:
				target = MenuCamTransforms.MainMenu;
				break;
		}
		if (target == null)
			return;

		GameCamera.position = target.position;
		if (applyRotation)
			GameCamera.rotation = target.rotation;
	}

	/// <summary>
	/// Replaces the shown rider and bike with the selected ones, under CharacterHolder. The menu
	/// and the run show the same pair, so inRun changes nothing here.
	/// </summary>
	public void CreateCharacter(bool inRun, bool visible)
	{
		if (m_Character != null)
			Destroy(m_Character);
		if (m_Bike != null)
			Destroy(m_Bike);

		m_Character = Spawn(CharacterBikeManager.GetCharacter(PlayerData.CharacterSelected, PlayerData.CharacterCostumeSelected), visible);
		m_Bike = Spawn(CharacterBikeManager.GetBike(PlayerData.BikeSelected, GameData.CurrentBikeCostume), visible);
	}

	// Loads the asset if needed and places a copy at the holder's origin; null if it won't load.
	GameObject Spawn(BMXCharacterAssetData asset, bool visible)
	{
		if (!asset.IsLoaded())
			asset.Load();
		if (!asset.IsLoaded())
			return null;

		GameObject copy = (GameObject)Instantiate(asset.ObjectData);
		copy.transform.parent = CharacterHolder.transform;
		copy.transform.localPosition = Vector3.zero;
		copy.SetActive(visible);
		return copy;
	}

	/// <summary>
	/// Pauses or resumes every sound on the obstacles, inactive ones included.
	/// </summary>
	public void PauseObstacleAudio(bool pause)
	{
		AudioSource[] sources = ObstacleHolder.GetComponentsInChildren<AudioSource>(true);
		for (int i = 0; i < sources.Length; i++)
		{
			if (pause)
				sources[i].Pause();
			else
				sources[i].UnPause();
		}
	}
}
