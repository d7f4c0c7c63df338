using System.IO;

/// <summary>
/// A save structure that writes its own fields.
/// </summary>
public interface ISaveTool
{
    void Write(BinaryWriter w);
}

/// <summary>
/// Writes save values in the layout LoadTool reads back: fixed-size values, and byte arrays
/// as raw bytes whose length the reader already knows.
/// </summary>
public static class SaveTool
{
    public static void Write(BinaryWriter w, bool value)
    {
        w.Write(value);
    }

    public static void Write(BinaryWriter w, int value)
    {
        w.Write(value);
    }

    public static void Write(BinaryWriter w, byte[] value)
    {
        w.Write(value);
    }

    public static void WriteStruct<T>(BinaryWriter w, ref T value) where T : ISaveTool
    {
        value.Write(w);
    }
}
