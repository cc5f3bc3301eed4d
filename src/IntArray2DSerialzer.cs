using Mirror;

/// <summary>
/// Jagged int arrays: a varint count (-1 for null), then each row the same way, its values as varints.
/// </summary>
public static class IntArray2DSerialzer
{
    public static void WriteIntArray2D(this NetworkWriter writer, int[][] value)
    {
        writer.WriteVarInt(value == null ? -1 : value.Length);
        if (value == null) return;
        foreach (int[] row in value)
        {
            writer.WriteVarInt(row == null ? -1 : row.Length);
            if (row == null) continue;
            foreach (int item in row) writer.WriteVarInt(item);
        }
    }

    public static int[][] ReadIntArray2D(this NetworkReader reader)
    {
        int count = reader.ReadVarInt();
        if (count < 0) return null;
        int[][] value = new int[count][];
        for (int i = 0; i < count; i++)
        {
            int length = reader.ReadVarInt();
            if (length < 0) continue;
            value[i] = new int[length];
            for (int j = 0; j < length; j++) value[i][j] = reader.ReadVarInt();
        }
        return value;
    }
}
