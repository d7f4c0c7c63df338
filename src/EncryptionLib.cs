/*
 * Scrambles and restores save-data byte arrays with a bit-level scheme. The data is XORed with one
 * expanded key, split into two equal halves, run through 16 Feistel rounds, and XORed with a
 * second expanded key. Three 64-bit keys are derived from strings by a character-weighted sum and
 * stretched by ExpandKey to the needed bit length. DecryptSaveData applies the outer keys in the
 * opposite order and feeds the halves so the same rounds run backwards. Typed wrappers convert
 * arrays through TypeConverter, and a non-null input always yields as many bytes as it had.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class EncryptionLib {
    private static readonly string APP_KEY = "YOUR_APP_KEY";
    private static readonly string RANDOM_KEY = "YOUR_RANDOM_KEY";

    /// <summary>
    /// BitArray.Xor changes its receiver, so XOR(key, msg) overwrites key with key ^ msg. NOT key
    /// XOR key is all ones, so the result is the complement of msg: 1010 becomes 0101.
    /// </summary>
    private static BitArray RoundFunction(BitArray msg, BitArray key) {
        BitArray Notkey = (BitArray)key.Clone();
        Notkey.Not();
        return XOR(Notkey, XOR(key, msg));
    }

    /// <summary>
    /// Returns a itself after changing it in place, so callers must not rely on the first argument
    /// keeping its old bits. Both arrays must have the same length, or Xor throws.
    /// </summary>
    private static BitArray XOR(BitArray a, BitArray b) {
        return a.Xor(b);
    }

    /// <summary>
    /// Stretches a key to length bits by appending alternately its complement and itself. For
    /// example, a 64-bit key asked for 160 bits becomes key, NOT key, then the first 32 bits of NOT
    /// key. A shorter request truncates the passed array in place, and an equal one returns a copy.
    /// </summary>
    private static BitArray ExpandKey(BitArray key, int length) {
        int keyInit = key.Count;
        if (length < keyInit) {
            key.Length = length;
            return key;
        }
        BitArray KeyNot = (BitArray)key.Clone();
        while (length - key.Count >= keyInit) {
            KeyNot.Not();
            key = Append(key, KeyNot);
        }

        BitArray extra = new BitArray(length - key.Count);
        for (int i = 0; i < extra.Count; i++) {
            extra.Set(i, KeyNot.Get(i));
        }

        return Append(key, extra);
    }

    /// <summary>
    /// Each round sets the new right half to left XOR RoundFunction(right) and the new left half to
    /// the old right; the halves are then joined left first. leftComp and key are changed in place
    /// along the way.
    /// </summary>
    private static BitArray Feistel(BitArray leftComp, BitArray rightComp, BitArray key) {

        for (int i = 0; i < 16; i++) {
            BitArray tempLeft = (BitArray)rightComp.Clone();
            rightComp = XOR(leftComp, RoundFunction(rightComp, key));
            leftComp = (BitArray)tempLeft.Clone();
        }
        return Append(leftComp, rightComp);
    }

    /// <summary>
    /// Same steps as Feistel. Given Feistel's output halves in swapped order, each round recomputes
    /// RoundFunction from the half carried over unchanged and strips it off, returning the original
    /// halves after 16 rounds.
    /// </summary>
    private static BitArray ReverseFeistel(BitArray leftComp, BitArray rightComp, BitArray key) {

        for (int i = 0; i < 16; i++) {
            BitArray tempLeft = (BitArray)rightComp.Clone();
            rightComp = XOR(leftComp, RoundFunction(rightComp, key));
            leftComp = (BitArray)tempLeft.Clone();
        }
        return Append(leftComp, rightComp);
    }

    /// <summary>
    /// Builds a new array with before's bits first, then current's; neither input is changed.
    /// </summary>
    public static BitArray Prepend(BitArray current, BitArray before) {
        var bools = new bool[current.Count + before.Count];
        before.CopyTo(bools, 0);
        current.CopyTo(bools, before.Count);
        return new BitArray(bools);
    }

    /// <summary>
    /// Builds a new array with current's bits followed by after's; neither input is changed.
    /// </summary>
    public static BitArray Append(BitArray current, BitArray after) {
        var bools = new bool[current.Count + after.Count];
        current.CopyTo(bools, 0);
        after.CopyTo(bools, current.Count);
        return new BitArray(bools);
    }

    /// <summary>
    /// Packs bits least significant first, matching the order in which BitArray(byte[]) unpacks
    /// them, and pads a final partial byte with zeros, so 10 bits give 2 bytes.
    /// </summary>
    public static byte[] ToByteArray(BitArray bits) {
        int numBytes = bits.Count / 8;
        if (bits.Count % 8 != 0) numBytes++;
        byte[] bytes = new byte[numBytes];
        int byteIndex = 0, bitIndex = 0;
        for (int i = 0; i < bits.Count; i++) {
            if (bits[i])
                bytes[byteIndex] |= (byte)(1 << (bitIndex));
            bitIndex++;
            if (bitIndex == 8) {
                bitIndex = 0;
                byteIndex++;
            }
        }
        return bytes;
    }

    /// <summary>
    /// Null in, null out. k3 covers the whole data first, k2 at half length is passed to the
    /// rounds, and k1 is applied to the Feistel output. The bit count is 8 per byte and so always
    /// even, which means the two halves cover every bit.
    /// </summary>
    public static byte[] EncryptSaveData(byte[] byteArray) {
        if (byteArray == null) return null;

        string key2_base16 = "987654321";
        UInt64 key = 0;
        UInt64 key2 = 0;
        UInt64 key3 = 0;

        // Each character code is weighted by 2 raised to its position, so "AB" gives 65 × 1 + 66 ×
        // 2 = 197. Mathf.Pow returns a float that is cast to ulong, and the sum wraps in unchecked
        // arithmetic.
        for (int i = 0; i < APP_KEY.Length; i++) {
            key += APP_KEY[i] * (ulong)Mathf.Pow(2, i);
        }

        // The weighted sum for key2 runs only when Convert.ToUInt64 throws on the string; a
        // successful parse is discarded.
        try {
            Convert.ToUInt64(key2_base16);
        } catch {
            for (int i = 0; i < key2_base16.Length; i++) {
                key2 += key2_base16[i] * (ulong)Mathf.Pow(2, i);
            }
        }

        for (int i = 0; i < RANDOM_KEY.Length; i++) {
            key3 += RANDOM_KEY[i] * (ulong)Mathf.Pow(2, i);
        }

        byte[] key1b = BitConverter.GetBytes(key);
        byte[] key2b = BitConverter.GetBytes(key2);
        byte[] key3b = BitConverter.GetBytes(key3);
        
        BitArray dataObj = new BitArray(byteArray);
        int midSize = dataObj.Count / 2;
        
        BitArray k1 = ExpandKey(new BitArray(key1b), dataObj.Length);
        BitArray k2 = ExpandKey(new BitArray(key2b), midSize);
        BitArray k3 = ExpandKey(new BitArray(key3b), dataObj.Count);

        BitArray R1 = new BitArray(midSize);
        BitArray R2 = new BitArray(midSize);

        dataObj = XOR(dataObj, k3);

        for (int i = 0; i < midSize; i++) {
            R1.Set(i, dataObj.Get(i));
            R2.Set(i, dataObj.Get(midSize + i));
        }

        // The halves go in swapped, with R2 as the left half; DecryptSaveData repeats this swap so
        // the rounds invert.
        dataObj = XOR(k1, Feistel(R2, R1, k2));

        return ToByteArray(dataObj);
    }

    /// <summary>
    /// Each typed encryptor converts its array to bytes with TypeConverter before encrypting.
    /// </summary>
    public static byte[] EncryptIntSaveData(int[] intArray) {
        return EncryptSaveData(TypeConverter.ToByteArray(intArray));
    }

    public static byte[] EncryptBoolSaveData(bool[] boolArray) {
        return EncryptSaveData(TypeConverter.ToByteArray(boolArray));
    }

    public static byte[] EncryptFloatSaveData(float[] floatArray) {
        return EncryptSaveData(TypeConverter.ToByteArray(floatArray));
    }

    public static byte[] EncryptCharSaveData(char[] charArray) {
        return EncryptSaveData(TypeConverter.ToByteArray(charArray));
    }

    /// <summary>
    /// Undoes EncryptSaveData: k1 comes off first, the rounds run on the swapped halves, and k3
    /// comes off last. Key derivation must match EncryptSaveData exactly, otherwise the output is
    /// scrambled bytes rather than an exception.
    /// </summary>
    public static byte[] DecryptSaveData(byte[] byteArray) {
        string key2_base16 = "987654321";
        if (byteArray == null) return null;

        UInt64 key = 0;
        UInt64 key2 = 0;
        UInt64 key3 = 0;
     
        for (int i = 0; i < APP_KEY.Length; i++) {
            key += APP_KEY[i] * (ulong)Mathf.Pow(2, i);
        }

        try {
            Convert.ToUInt64(key2_base16);
        } catch { 
            for (int i = 0; i < key2_base16.Length; i++) {
                key2 += key2_base16[i] * (ulong)Mathf.Pow(2, i);
            }
        }
        
        for (int i = 0; i < RANDOM_KEY.Length; i++) {
            key3 += RANDOM_KEY[i] * (ulong)Mathf.Pow(2, i);
        }

        byte[] key1b = BitConverter.GetBytes(key);
        byte[] key2b = BitConverter.GetBytes(key2);
        byte[] key3b = BitConverter.GetBytes(key3);
        
        BitArray dataObj = new BitArray(byteArray);
        int midSize = dataObj.Count / 2;

        BitArray k1 = ExpandKey(new BitArray(key1b), dataObj.Count);
        BitArray k2 = ExpandKey(new BitArray(key2b), midSize);
        BitArray k3 = ExpandKey(new BitArray(key3b), dataObj.Count);

        BitArray R1 = new BitArray(midSize);
        BitArray R2 = new BitArray(midSize);

        dataObj = XOR(dataObj, k1);

        for (int i = 0; i < midSize; i++) {
            R1.Set(i, dataObj.Get(i));
            R2.Set(i, dataObj.Get(midSize + i));
        }

        dataObj = XOR(k3, ReverseFeistel(R2, R1, k2));

        return ToByteArray(dataObj);
    }

    /// <summary>
    /// Left-pads with '0' until the string reaches length and leaves a longer string as is, so
    /// "101" with length 5 becomes "00101".
    /// </summary>
    public static void PadBitString(ref string bitString, int length) {
        while (bitString.Length < length) {
            bitString = "0" + bitString;
        }
    }

    /// <summary>
    /// Each typed decryptor reverses the matching encrypt wrapper through TypeConverter.
    /// </summary>
    public static int[] DecryptIntSaveData(byte[] intData) {
        return TypeConverter.ToIntArray(DecryptSaveData(intData));
    }

    public static bool[] DecryptBoolSaveData(byte[] boolData) {
        return TypeConverter.ToBoolArray(DecryptSaveData(boolData));
    }

    public static float[] DecryptFloatSaveData(byte[] floatData) {
        return TypeConverter.ToFloatArray(DecryptSaveData(floatData));
    }

    public static char[] DecryptCharSaveData(byte[] charData) {
        return TypeConverter.ToCharArray(DecryptSaveData(charData));
    }
}
