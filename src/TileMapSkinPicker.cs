/*
 * Points every active tk2dTileMap under this object at currentSpriteCollection, rebuilds it, then
 * deactivates its parent object. Start applies this once.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileMapSkinPicker : MonoBehaviour
{
    public tk2dSpriteCollectionData currentSpriteCollection;

    public void Apply()
    {
        List<tk2dTileMap> tileMaps = new List<tk2dTileMap>();

        // GetComponentsInChildren skips inactive objects by default, so maps whose parents an
        // earlier Apply deactivated are not rebuilt again.
        tileMaps.AddRange(GetComponentsInChildren<tk2dTileMap>());

        foreach (tk2dTileMap tileMap in tileMaps)
        {
            tileMap.Editor__SpriteCollection = currentSpriteCollection;
            tileMap.ForceBuild();

            tileMap.transform.parent.gameObject.SetActive(false);
        }
    }
    // Use this for initialization
    void Start()
    {
        Apply();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
