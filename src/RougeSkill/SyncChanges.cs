using Mirror;

namespace JalveDex
{
    /// <summary>
    /// One recorded field change: the field index as a byte, then the value. Every int travels as a
    /// var-int, the way the readers of SyncMChestData, SyncSkillActionData and SyncSkillBaseData read it.
    /// </summary>
    public class IntChange : BaseChange
    {
        public byte index;
        public int value;

        public IntChange(int index, int value)
        {
            this.index = (byte)index;
            this.value = value;
        }

        public void OnSerialize(NetworkWriter writer)
        {
            writer.WriteByte(index);
            writer.WriteVarInt(value);
        }
    }

    public class UIntChange : BaseChange
    {
        public byte index;
        public uint value;

        public UIntChange(int index, uint value)
        {
            this.index = (byte)index;
            this.value = value;
        }

        public void OnSerialize(NetworkWriter writer)
        {
            writer.WriteByte(index);
            writer.WriteVarUInt(value);
        }
    }

    public class BoolChange : BaseChange
    {
        public byte index;
        public bool value;

        public BoolChange(int index, bool value)
        {
            this.index = (byte)index;
            this.value = value;
        }

        public void OnSerialize(NetworkWriter writer)
        {
            writer.WriteByte(index);
            writer.WriteBool(value);
        }
    }

    /// <summary>
    /// A change that carries no value (a clear): only the index is written.
    /// </summary>
    public class NullChange : BaseChange
    {
        public byte index;

        public NullChange(int index)
        {
            this.index = (byte)index;
        }

        public void OnSerialize(NetworkWriter writer)
        {
            writer.WriteByte(index);
        }
    }

    public class NetworkPosChange : BaseChange
    {
        public byte index;
        public NetworkPos value;

        public NetworkPosChange(int index, NetworkPos value)
        {
            this.index = (byte)index;
            this.value = value;
        }

        public void OnSerialize(NetworkWriter writer)
        {
            writer.WriteByte(index);
            NetworkPosSerializer.WriteNetworkPos(writer, value);
        }
    }
}
