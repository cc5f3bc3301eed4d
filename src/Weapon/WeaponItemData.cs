using System.Collections.Generic;
using JalveDex;

/// <summary>
/// One weapon the player owns in the run: its row, quality, words (word id to quality), clip left and
/// smith state. Synced whole through WeaponItemDataSerializer.
/// </summary>
public class WeaponItemData
{
    public int m_nUniqueID;
    public DRCPNWeapon weaponXml;
    public int m_nBindItemID;
    public Dictionary<int, int> InternalRougeIds = new Dictionary<int, int>();
    public int m_nQua;
    /// <summary>Rounds left in the clip; a negative value means not set yet (a full clip on equip).</summary>
    public int leftClips = -1;
    public int enHanCementLevel;
    public int sharedEnHanCementLevel;
    public bool hasEtching;
    public bool isWeaponLibrary;
    public string outWeaponWid = string.Empty;
    public int gameWeaponUid;
    public int remainRerollCount;
    public int skinId;

    public void SetQuality(int nQua)
    {
        m_nQua = nQua;
    }

    public void SetLeftClips(int clips)
    {
        leftClips = clips;
    }

    public IReadOnlyDictionary<int, int> GetWordEntries()
    {
        return InternalRougeIds;
    }

    public void AddWordEntry(int wordId, int quality)
    {
        InternalRougeIds[wordId] = quality;
    }

    /// <summary>
    /// Replaces the words by the given ids, each keeping the quality it had (new ones take the weapon's).
    /// </summary>
    public void ReplaceWords(List<int> wordIds)
    {
        var old = InternalRougeIds;
        InternalRougeIds = new Dictionary<int, int>();
        foreach (var id in wordIds)
            InternalRougeIds[id] = old.TryGetValue(id, out var qua) ? qua : m_nQua;
    }
}
