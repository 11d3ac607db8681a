/*
 * XORs each character by its position and returns the interned result.
 */
using System;

public class StringCodec
{
    public static string DecodeString(string value)
    {
        var length = value.Length;
        var word = new Char[length];
        for (var i = 0; i < length; i++)
        {
            var c = value[i];
            // Low byte XORs with the count of characters remaining, high byte with the index, each
            // cut to eight bits.
            var lw = (byte)(c ^ (length - i));
            var hw = (byte)((c >> 8) ^ i);
            word[i] = (char)((hw << 8) | lw);
        }
        return String.Intern(new String(word));
    }
}
