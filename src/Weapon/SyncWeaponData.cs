using Mirror;

/// <summary>
/// One weapon slot as the client sees it: slot, active flag, the weapon and the rounds in its clip.
/// Every change marks the owner dirty; a delta carries the whole slot.
/// </summary>
public class SyncWeaponData : SyncObject
{
    int _pos;
    bool _active;
    WeaponItemData _weaponItemData;
    int _clipSize;
    bool _dirty;

    public System.Action onValueChanged;

    public int m_pos { get => _pos; set { if (_pos == value) return; _pos = value; SetDirty(); } }
    public bool m_active { get => _active; set { if (_active == value) return; _active = value; SetDirty(); } }
    public WeaponItemData m_weaponItemData { get => _weaponItemData; set { if (_weaponItemData == value) return; _weaponItemData = value; SetDirty(); } }
    public int m_clipSize { get => _clipSize; set { if (_clipSize == value) return; _clipSize = value; SetDirty(); } }

    /// <summary>The weapon item changed inside (a smith's work): sent again with the next delta.</summary>
    public void MarkItemChanged() => SetDirty();

    void SetDirty()
    {
        if (!IsRecording())
            return;
        _dirty = true;
        OnDirty?.Invoke();
    }

    public override void ClearChanges() => _dirty = false;

    public override void OnSerializeAll(NetworkWriter writer)
    {
        writer.WriteVarInt(_pos);
        writer.WriteBool(_active);
        writer.WriteBool(_weaponItemData != null);
        if (_weaponItemData != null)
            writer.WriteWeaponItemData(_weaponItemData);
        writer.WriteVarInt(_clipSize);
    }

    public override void OnSerializeDelta(NetworkWriter writer)
    {
        writer.WriteBool(_dirty);
        if (_dirty)
            OnSerializeAll(writer);
    }

    public override void OnDeserializeAll(NetworkReader reader)
    {
        _pos = reader.ReadVarInt();
        _active = reader.ReadBool();
        _weaponItemData = reader.ReadBool() ? reader.ReadWeaponItemData() : null;
        _clipSize = reader.ReadVarInt();
    }

    public override void OnDeserializeDelta(NetworkReader reader)
    {
        if (!reader.ReadBool())
            return;
        OnDeserializeAll(reader);
        onValueChanged?.Invoke();
    }

    public override void Reset()
    {
        _pos = 0;
        _active = false;
        _weaponItemData = null;
        _clipSize = 0;
        _dirty = false;
    }
}
