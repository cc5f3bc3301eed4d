/*
 * Converts between nested ArrayLists and a text form such as (1,'a',[2,3],['x','y'],(4)). S2A
 * walks the characters with one index passed by ref. PraseArrayList reads a token at a time
 * through GetNext and hands numbers, quoted strings and bracketed arrays to PraseNumber,
 * PraseString and PraseIntArray. It recurses for each parenthesized sub-list. A2S writes the same
 * shapes back, choosing a format from each element's runtime type.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

public class ArrayList2String
{
    /// <summary>
    /// Splits a comma list such as "1, 2,3" into {1,2,3}; int.Parse accepts the blanks around each
    /// piece. Null or empty input gives an empty array.
    /// </summary>
    private static int[] Str2IntArray(string sData)
    {
        if (string.IsNullOrEmpty(sData))
            return new int[0];
        string[] list = sData.Split(',');
        return Array.ConvertAll<string, int>(list, s => int.Parse(s));
    }

    private static string[] Int2StrArray(int[] szData)
    {
        return Array.ConvertAll<int, string>(szData, s => s.ToString());
    }

    /// <summary>
    /// Appends the parsed items to whatever szList already holds. sData must be non-empty, because
    /// its first character is read directly.
    /// </summary>
    public static bool S2A(string sData, ArrayList szList)
    {
        int nIndex = 0;
        char[] szData = sData.ToCharArray();

        // Skips the outer '(' so top-level items go straight into szList instead of into a nested
        // sub-list; the final ')' then ends the parse.
        if((szData[0] == '(') && (szData[szData.Length-1] == ')'))
            nIndex++;

        return PraseArrayList(ref nIndex, szData, szList);
    }


    /// <summary>
    /// Skips characters at or below a space (blanks and control characters) and returns the next
    /// visible one without consuming it, so nIndex is left on that character. Returns '\0' once the
    /// end is reached.
    /// </summary>
    private static char GetNext(ref int nIndex, char[] szData)
    {
        int len = szData.Length;
        while (nIndex < len)
        {
            char ch = szData[nIndex];
            if (ch > ' ')
            {
                return ch;
            }

            nIndex++;
        }
        return '\0';
    }

    /// <summary>
    /// Reads items into szList until a ')' closes this level or the input ends. Each case must move
    /// nIndex forward, or the loop would never finish.
    /// </summary>
    private static bool PraseArrayList(ref int nIndex, char[] szData, ArrayList szList)
    {
        int len = szData.Length;
        while(nIndex < len)
        {
            char ch = GetNext(ref nIndex, szData);
            switch (ch)
            {
                case '(':
                    // The recursive call shares the index, so on return nIndex sits just past the
                    // matching ')' and the whole sub-list is added as one element.
                    ArrayList subList = new ArrayList();
                    nIndex++;
                    PraseArrayList(ref nIndex, szData, subList);
                    szList.Add(subList);
                    break;
                case ')':
                    nIndex++;
                    return true;

                case '[':
                    nIndex++;
                    // Peeks at the first visible character after '[' using a copy of the index: a
                    // quote means a string array, anything else an int array. PraseIntArray stops
                    // on ']' without consuming it, and the ']' case then steps over it.
                    int nTempIndex = nIndex;
                    char chTemp = GetNext(ref nTempIndex, szData);
					string sLData = PraseIntArray(ref nIndex, szData);
					// String pieces are trimmed of blanks and quotes, so ['a', 'b'] becomes
					// {"a","b"}. An empty [] peeks ']' and yields an empty int array.
					if (chTemp == '\'')
						szList.Add(Array.ConvertAll<string, string>(sLData.Split(','), s => s.Trim().Trim('\'')));
					else
						szList.Add(Str2IntArray(sLData));
						
                    break;

                case ']':
                    nIndex++;
                    break;

                // The text runs to the next quote, which PraseString consumes; a quote cannot
                // appear inside the string.
                case '\'':
                    nIndex++;
                    string sData = PraseString(ref nIndex, szData);
                    szList.Add(sData);
                    break;

                case ',':
                    nIndex++;
                    break;

                case ' ':
                    nIndex++;
                    break;
                case '-':
                    int tempfff = PraseNumber(ref nIndex, szData);
                    szList.Add(tempfff);
                    break;

                default:
                    int nPara = PraseNumber(ref nIndex, szData);
                    szList.Add(nPara);
                    break;
            }
        }
        return true;
    }

    /// <summary>
    /// Collects characters up to the next ',', ']' or ')' and leaves nIndex on that terminator.
    /// Trailing blanks are kept, which int.Parse tolerates, so "12 )" gives 12.
    /// </summary>
    private static int PraseNumber(ref int nIndex, char[] szData)
    {
        StringBuilder szNumber = new StringBuilder();

        while(nIndex < szData.Length)
        {
            char ch = szData[nIndex];
            if (ch == ',' || ch == ']' || ch == ')')
                break;

            szNumber.Append(ch);
            nIndex++;
        }

        return int.Parse(szNumber.ToString());
    }


    private static string PraseString(ref int nIndex, char[] szData)
    {
        StringBuilder szString = new StringBuilder();

        while (nIndex < szData.Length)
        {
            char ch = szData[nIndex];
            if (ch == '\'')
            {
                nIndex++;
                break;
            }
            szString.Append(ch);
            nIndex++;
        }

       return szString.ToString();
    }

    private static string PraseIntArray(ref int nIndex, char[] szData)
    {
        StringBuilder szString = new StringBuilder();

        while (nIndex < szData.Length)
        {
            char ch = szData[nIndex];
            if (ch == ']' )
            {
                break;
            }
            szString.Append(ch);
            nIndex++;
        }

        return szString.ToString();
    }

    /// <summary>
    /// Copies the elements in order into a new ArrayList; ints are boxed, and A2S recognizes them
    /// by their runtime type.
    /// </summary>
    public static ArrayList Obj2Array<T>(T[] szData)
    {
        ArrayList szList = new ArrayList();
        for(int i=0; i<szData.Length; i++)
        {
            szList.Add(szData[i]);
        }

        return szList;
    }

    /// <summary>
    /// Example: {1,"a",int[]{2,3}} becomes (1,'a',[2,3]), which S2A reads back to the same shape.
    /// Every element must be non-null, because its type is read.
    /// </summary>
    public static string A2S(ArrayList szData)
    {
        string szResult = "(";
        for (int i = 0; i < szData.Count; i++ )
        {
            string szElem;
            object x = szData[i];
            string szType = x.GetType().ToString();
            switch (szType)
            {
                case "System.Int32":
                    szElem = string.Format("{0}",x);
                    break;
                case "System.Int32[]":		
                    szElem = string.Format("[{0}]", string.Join(",", Int2StrArray((int[])x)));
                    break;

                case "System.String":
                    szElem = string.Format("'{0}'", x.ToString());
                    break;

                case "System.String[]":
                    szElem = string.Format("['{0}']", string.Join("','", (string[])x));
                    break;

                case "System.Collections.ArrayList":
                    szElem = A2S((ArrayList)x);
                    break;

                default:
                    // Other types pass only if they unbox to int. Otherwise an error is logged and
                    // this call returns "", which a parent A2S call embeds as an empty element.
                    try
                    {
                        int nValue = (int)x;
                        szElem = string.Format("{0}", nValue);
                    }
                    catch
                    {
                        Debug.LogError("ArrayList2String 发现未知类型.Type = " + szType);
                        return "";
                    }
                    break;
            }

			// A comma follows every element except the last, so an empty list gives ().
			if (i != szData.Count - 1)
				szResult = string.Format("{0}{1},", szResult, szElem);
			else
				szResult = string.Format("{0}{1}", szResult, szElem);
        }

        szResult = string.Format("{0})", szResult);
        return szResult;
    }

}
