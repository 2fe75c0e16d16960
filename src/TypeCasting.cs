/*
 * Converts between the digit characters of the progress strings in PlayerPrefs (stars, fail and
 * video counts, one character per level or upgrade) and their numbers.
 */
public static class TypeCasting
{
    public static int CharToInt(char c)
    {
        return c - '0';
    }

    /// <summary>
    /// The digit character of a one-digit number (CharToInt gives it back).
    /// </summary>
    public static char IntToChar(int i)
    {
        return (char)('0' + i);
    }

    /// <summary>
    /// Character j of the number's decimal text; every caller passes a one-digit number and 0,
    /// which gives the same digit as IntToChar(i).
    /// </summary>
    public static char IntToChar(int i, int j)
    {
        return i.ToString()[j];
    }
}
