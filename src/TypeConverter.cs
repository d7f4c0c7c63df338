/*
 * Both directions copy raw memory with Buffer.BlockCopy, so the bytes follow the machine's byte
 * order, and a round trip gives back the same values.
 */
using System;

/// <summary>
/// Converts value arrays to and from their bytes: one byte a bool, four an int or a float, two a
/// char.
/// </summary>
public static class TypeConverter
{
    public static byte[] ToByteArray(int[] values) { return _ToBytes(values, sizeof(int)); }

    public static byte[] ToByteArray(bool[] values) { return _ToBytes(values, sizeof(bool)); }

    public static byte[] ToByteArray(float[] values) { return _ToBytes(values, sizeof(float)); }

    public static byte[] ToByteArray(char[] values) { return _ToBytes(values, sizeof(char)); }

    public static int[] ToIntArray(byte[] bytes) { return _FromBytes<int>(bytes, sizeof(int)); }

    public static bool[] ToBoolArray(byte[] bytes) { return _FromBytes<bool>(bytes, sizeof(bool)); }

    public static float[] ToFloatArray(byte[] bytes) { return _FromBytes<float>(bytes, sizeof(float)); }

    public static char[] ToCharArray(byte[] bytes) { return _FromBytes<char>(bytes, sizeof(char)); }

    static byte[] _ToBytes(Array values, int size)
    {
        // The byte count is length times size; for example, three ints give 12 bytes.
        byte[] bytes = new byte[values.Length * size];
        Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
        return bytes;
    }

    static T[] _FromBytes<T>(byte[] bytes, int size)
    {
        // Integer division drops a trailing partial element: 10 bytes give two ints, and the last
        // two bytes are ignored.
        T[] values = new T[bytes.Length / size];
        Buffer.BlockCopy(bytes, 0, values, 0, values.Length * size);
        return values;
    }
}
