using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// The resource manager of ResourcePack.Sample. Its prefab range between Sample_Begin and
/// Sample_End is empty, so it has no tables and loads nothing.
/// </summary>
public class SampleResourceManager : PRIRORA.Resource.ResourceManager
{
    public SampleResourceManager()
    {
        m_startPrefabID = PrefabID.Sample_Begin;
        m_endPrefabID = PrefabID.Sample_End;
    }

    public override ResourcePack GetResourcePack()
    {
        return ResourcePack.Sample;
    }

    protected override Dictionary<PrefabID, string> GetPrefabPathDictionary() { return null; }

    protected override Dictionary<PrefabID, GameObject> GetPrefabDictionary() { return null; }

    protected override Dictionary<SpriteID, string> GetSpritePathDictionary() { return null; }

    protected override Dictionary<SpriteID, Sprite> GetSpriteDictionary() { return null; }

    protected override Dictionary<SpritesheetID, string> GetSpritesheetPathDictionary() { return null; }

    protected override Dictionary<SpritesheetID, Sprite[]> GetSpritesheetDictionary() { return null; }
}
