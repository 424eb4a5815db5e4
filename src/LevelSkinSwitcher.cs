/*
 * Changes the level's look and physics to match the selected skin. Start chooses the 1x or 2x
 * material instances for the current platform, loads the menu splash, and applies the skin. While
 * the component is enabled, skin-change notifications apply it again. ChangeSkin loads the
 * background, tile and enemy textures from Resources and unloads the ones they replace, switches
 * the parallax set, sets gravity and walk speed, and gives the path a new pool before resetting
 * it.
 */
using UnityEngine;

public class LevelSkinSwitcher : MonoBehaviour {

    public bool forceSkin;

    public tk2dSpriteFromTexture backgroundSprite;
	public tk2dSpriteFromTexture menuSplash;
	
	public GameObject[] paralexSets;

    public tk2dSpriteCollectionData tileMapCollectionData1X;
    public tk2dSpriteCollectionData tileMapCollectionData2X;

    public tk2dSpriteCollectionData enemiesCollectionData1X;
    public tk2dSpriteCollectionData enemiesCollectionData2X;

    public GamePath gamePath;

    private Material tileMapMaterial;
    private Material enemiesMat;

    private LevelSkin currentSkin;

    private void OnEnable()
    {
        NotificationCenter.defaultCenter.addListener(OnSkinChanged, NotificationType.OnSkinChanged);
    }


    private void OnDisable()
    {
        NotificationCenter.defaultCenter.removeListener(OnSkinChanged, NotificationType.OnSkinChanged);
    }

    private void OnSkinChanged(Notification note)
    {
        ChangeSkin(DataCenter.instance.SelectedSkin);
    }

    private void Start ()
    {
        // An empty platform falls back to "1x"; any other value uses the 2X collections.
        if (string.IsNullOrEmpty(tk2dSystem.CurrentPlatform))
        {
            tk2dSystem.CurrentPlatform = "1x";
        }

        if (tk2dSystem.CurrentPlatform == "1x")
        {
            // Only the first material instance of each collection is retextured later by
            // ChangeSkin.
            enemiesMat = enemiesCollectionData1X.materialInsts[0];
            tileMapMaterial = tileMapCollectionData1X.materialInsts[0];
        }
        else
        {
            enemiesMat = enemiesCollectionData2X.materialInsts[0];
            tileMapMaterial = tileMapCollectionData2X.materialInsts[0];
        }

		menuSplash.texture = Resources.Load<Texture> ("Menu/"+ tk2dSystem.CurrentPlatform +"/MenuSplash");
		menuSplash.ForceBuild ();


        ChangeSkin(DataCenter.instance.SelectedSkin);

    }

	void Update ()
    {
	
	}

	private void ChangeSkin(LevelSkin skin)
    {
       Texture pastBackgroundTexture = backgroundSprite.texture;
        // The skin name is lowercased in the path, e.g. Moon on 1x loads "Backgrounds/1x/moon";
        // the old texture is unloaded only after the sprite is rebuilt.
        backgroundSprite.texture = Resources.Load<Texture>("Backgrounds/"+ tk2dSystem.CurrentPlatform +"/" + skin.ToString().ToLower());
       backgroundSprite.ForceBuild();
        Resources.UnloadAsset(pastBackgroundTexture);

        // Sets are indexed by the skin's integer value; currentSkin starts at the enum default, so
        // the first call deactivates index 0 before activating the chosen set.
        paralexSets[(int)currentSkin].SetActive(false);
        paralexSets[(int)skin].SetActive(true);
		ManagerGame.instance.parallaxBagrounds.SetCurrent (paralexSets [(int)skin]);
		

        // The texture is reloaded only when the material's texture name differs from the skin
        // name.
        if (tileMapMaterial.mainTexture.name != skin.ToString())
        {
            Texture pastTexture = tileMapMaterial.mainTexture;
            tileMapMaterial.mainTexture = Resources.Load<Texture>("Tiles/" + tk2dSystem.CurrentPlatform + "/" + skin.ToString().ToLower());
            Resources.UnloadAsset(pastTexture);
        }

        if (enemiesMat.mainTexture.name != skin.ToString())
        {
            Texture pastEnemyTexture = enemiesMat.mainTexture;
            enemiesMat.mainTexture = Resources.Load<Texture>("Enemies/" + tk2dSystem.CurrentPlatform + "/" + skin.ToString().ToLower());
           Resources.UnloadAsset(pastEnemyTexture);

        }

        RaycastCharacterController rcc = GameObject.Find("@MainCharacter").GetComponent<RaycastCharacterController>();
        // Moon gets lighter global gravity (-30 instead of -35) and a slower walk (8 instead of
        // 10).
        if (skin == LevelSkin.Moon)
        {
            Physics.gravity = new Vector3(0, -30, 0);

            rcc.movement.walkSpeed = 8;
        }
        else
        {
            Physics.gravity = new Vector3(0, -35, 0);
            rcc.movement.walkSpeed = 10;

        }
        // Each skin has its own pool object, named "@ModulePool" plus the skin name.
        gamePath.modulePiecesPool = GameObject.Find("@ModulePool" + skin.ToString()).GetComponent<PathPool>();
        gamePath.ResetPath();

        currentSkin = skin;
        

    }
}
