using System.IO;

/// <summary>
/// A save structure that reads its own fields.
/// </summary>
public interface ILoadTool
{
    void Read(BinaryReader r);
}

/// <summary>
/// Reads the values SaveTool writes, in the same order.
/// </summary>
public static class LoadTool
{
    public static void Read(BinaryReader r, out bool value)
    {
        value = r.ReadBoolean();
    }

    public static void Read(BinaryReader r, out int value)
    {
        value = r.ReadInt32();
    }

    /// <summary>
    /// Reads exactly length bytes; a short file throws.
    /// </summary>
    public static void Read(BinaryReader r, out byte[] value, int length)
    {
        value = r.ReadBytes(length);
        if (value.Length != length)
        {
            throw new EndOfStreamException();
        }
    }

    /// <summary>
    /// Fills the caller's structure in place.
    /// </summary>
    public static void ReadStruct<T>(BinaryReader r, ref T value) where T : ILoadTool
    {
        value.Read(r);
    }
}
