/*
 * Holds the settings for one column entry, carrying a SearchID and a SeqID. It stores start and
 * end tag strings with offsets and delete flags, a type, and two method strings. SetEmpty gives
 * defaults, the SetAttributeValue overloads load from a DataRowView or DataRow with blank cells
 * falling back, and the GetValueFromAttribute overloads write those columns back. Two helpers look
 * at a sample of displayed text and suggest a column name and a Chinese label. They try date and
 * decimal parsing plus fixed prefixes, suffixes and currency signs, each in its own order.
 */
using System;
using System.Data;
using System.Windows.Forms;

public class CSearchPageDefineDetail
{
    /// <summary>
    /// Loaded with Convert.ToInt32 and no blank check, so a DBNull SearchID cell makes loading
    /// throw.
    /// </summary>
    public int SearchID;
    public int SeqID;
    public int ColStartTagOffset;
    public int ColEndTagOffset;
    public int RowColNum;
    public string ColTitle;
    public string ColType;
    public string ColStartTag;
    public string ColStartTagNeedDelete;
    public string ColEndTag;
    public string ColEndTagNeedDelete;
    public string ColValue="";
    public string ColNeedDelete;
    /// <summary>
    /// GetMethod is empty after SetEmpty but "string" after a blank load. GetMethod2 has no such
    /// default.
    /// </summary>
    public string GetMethod;
    public string GetMethod2;

    /// <summary>
    /// Calling SetEmpty here gives a new instance its defaults before any row is loaded.
    /// </summary>
    public CSearchPageDefineDetail()
    {
        SetEmpty();
    }

    public void SetEmpty()
    {
        SearchID = 0;
        SeqID = 1;
        ColStartTagOffset = 1;
        ColEndTagOffset = 1;
        ColTitle = "";
        ColType = "string";
        ColStartTag = "";
        ColStartTagNeedDelete = "1";
        ColEndTag = "";
        ColEndTagNeedDelete = "1";
        ColValue = "";
        ColNeedDelete = "1";
        GetMethod = "";
        GetMethod2 = "";
    }

    /// <summary>
    /// Returns a suggested column name for a sample value and sets Remarks to a Chinese label.
    /// Checks run in a fixed order and the first match wins: date parse, then a 公司 suffix, then a 市
    /// or 省 suffix, then a 供应, 采购 or 求购 prefix. With no match it returns an empty string and leaves
    /// Remarks unchanged.
    /// </summary>
    public string GuessColumnName(string strShowText,ref string Remarks)
    {
        // The date test runs first, so any text the current culture parses as a date returns
        // oprTime even if a later rule would also match. The parse exception is caught only so the
        // checks can fall through.
        try
        {
            Convert.ToDateTime(strShowText);
            Remarks = "时间";
            return "oprTime";
        }
        catch
        {

        }

        // Length > 4 means at least five characters, so "某某科技公司" (six characters) returns
        // CompanyName, but a four-character text ending in 公司 does not.
        if(strShowText.Length>4)
            if (strShowText.Substring(strShowText.Length-2, 2) == "公司")
            {
                Remarks = "公司名称";
                return "CompanyName";
            }

        // Needs three or more characters, so a two-character text ending in 市 or 省 falls through
        // to the prefix check.
        if(strShowText.Length>2)
            if (strShowText.Substring(strShowText.Length-1, 1) == "市" || strShowText.Substring(strShowText.Length-1, 1) == "省")
            {
                Remarks = "城市";
                return "City";
            }

        // The prefix test also needs five or more characters, so a short text starting with 供应
        // returns an empty string.
        if(strShowText.Length>4)
            if (strShowText.Substring(0, 2) == "供应" || strShowText.Substring(0, 2) == "采购" || strShowText.Substring(0, 2) == "求购")
            {
                Remarks = "产品名称";
                return "PrdName";
            }

        return "";
    }

    /// <summary>
    /// Reports through the ref parameters instead of returning, and leaves both unchanged when
    /// nothing matches. Order: company suffix, then currency sign, then either a decimal parse when
    /// a dot follows the first character, or the city, product and date checks.
    /// </summary>
    public void GuessColFromShowText(string ShowText,ref string ColName,ref string Remarks)
    {
        // Trimmed and space-free text is used only for the company and currency length tests.
        // Later tests look at ShowText itself, so surrounding spaces can stop a suffix or prefix
        // match there.
        string strTemp = ShowText.Trim().Replace(" ", "");
        int intLen = strTemp.Length;
        if (intLen > 4)
            if (strTemp.Substring(intLen - 2, 2) == "公司")
            {
                // Lower-case companyname, unlike the CompanyName returned by GuessColumnName.
                // Callers comparing names must match case accordingly.
                ColName = "companyname";
                Remarks = "公司/用户名称";
                return;
            }
        // Example: "￥120" is three characters after cleanup and starts with ￥, so it becomes price
        // without any numeric parse.
        if (intLen > 2)
            if (ShowText.Trim().Substring(0, 1) == "￥" || ShowText.Trim().Substring(0, 1) == "$")
            {
                ColName = "price";
                Remarks = "价格";
                return;
            }
        // IndexOf > 0 needs a dot after the first character, so ".5" goes to the else branch. Here
        // "12.50" parses and becomes price. Dotted text that is not a decimal sets nothing,
        // because the city, product and date checks sit only in the else branch.
        if (ShowText.IndexOf(".") > 0)
        {
            
            try
            {
                Convert.ToDecimal(ShowText);
                ColName = "price";
                Remarks = "价格";
                return;
            }
            catch
            {

            }
        }
        else
        {
            // These lengths and substrings use untrimmed ShowText, so spaces count toward the
            // three- and five-character minimums.
            if (ShowText.Length > 2)
                if (ShowText.Substring(ShowText.Length - 1, 1) == "市" || ShowText.Substring(ShowText.Length - 1, 1) == "省")
                {
                    ColName = "City";
                    Remarks = "城市";
                    return;
                }

            if (ShowText.Length > 4)
                if (ShowText.Substring(0, 2) == "供应" || ShowText.Substring(0, 2) == "采购" || ShowText.Substring(0, 2) == "求购")
                {
                    ColName = "PrdName";
                    Remarks = "产品名称";
                    return;
                }
            // Here the date parse comes last, unlike in GuessColumnName, so text ending in 市 is
            // classed as City before any date parse is tried.
            try
            {
                Convert.ToDateTime(ShowText);
                ColName = "oprTime";
                Remarks = "时间";
                return;
            }
            catch
            {
            }
        }

    }

    /// <summary>
    /// Loads the fields by column name with the same blank-cell fallback as the page definition. A
    /// non-blank SeqID or offset cell must parse as an int, or Convert.ToInt32 throws.
    /// </summary>
    public void SetAttributeValue(DataRowView drv)
    {
        SearchID=Convert.ToInt32(drv["SearchID"]);
        ColTitle = Convert.ToString(drv["ColTitle"]);
        ColType = Convert.ToString(drv["ColType"]);
        if (ColType == null || ColType.Length == 0)
        {
            ColType = "string";
        }

        GetMethod = Convert.ToString(drv["GetMethod"]);
        if (GetMethod == null || GetMethod.Length == 0)
        {
            GetMethod = "string";
        }

        GetMethod2 = Convert.ToString(drv["GetMethod2"]);
        // Convert.ToString turns DBNull into an empty string, so a blank GetMethod2 cell stays
        // empty and gets no default.
        if(GetMethod2==null)
        {
            GetMethod2="";
        }

        // SeqID falls back to 1 when its cell is blank.
        string strTemp=Convert.ToString(drv["SeqID"]);
        if (strTemp == null || strTemp.Length == 0)
        {
            SeqID = 1;
        }
        else
        {
            SeqID = Convert.ToInt32(strTemp);
        }
        ColStartTag=Convert.ToString(drv["ColStartTag"]);
        strTemp = Convert.ToString(drv["ColStartTagOffset"]);
        if (strTemp == null || strTemp.Length == 0)
        {
            ColStartTagOffset = 1;
        }
        else
        {
            ColStartTagOffset = Convert.ToInt32(strTemp);
        }
        ColStartTagNeedDelete = Convert.ToString(drv["ColStartTagNeedDelete"]);
        if (ColStartTagNeedDelete == null || ColStartTagNeedDelete.Length == 0)
        {
            ColStartTagNeedDelete = "1";
        }
        ColEndTag=Convert.ToString(drv["ColEndTag"]);
        strTemp = Convert.ToString(drv["ColEndTagOffset"]);
        if (strTemp == null || strTemp.Length == 0)
        {
            ColEndTagOffset = 1;
        }
        else
        {
            ColEndTagOffset = Convert.ToInt32(strTemp);
        }
        ColEndTagNeedDelete = Convert.ToString(drv["ColEndTagNeedDelete"]);
        if (ColEndTagNeedDelete == null || ColEndTagNeedDelete.Length == 0)
        {
            ColEndTagNeedDelete = "1";
        }
         ColNeedDelete = Convert.ToString(drv["ColNeedDelete"]);
         if (ColNeedDelete == null || ColNeedDelete.Length == 0)
        {
            ColNeedDelete = "1";
        }
    }
    
    /// <summary>
    /// Runs the same steps and defaults as the DataRowView overload, for callers holding a DataRow.
    /// </summary>
    public void SetAttributeValue(DataRow drv)
    {
        SearchID=Convert.ToInt32(drv["SearchID"]);
        ColTitle = Convert.ToString(drv["ColTitle"]);
        ColType = Convert.ToString(drv["ColType"]);
        if (ColType == null || ColType.Length == 0)
        {
            ColType = "string";
        }

        GetMethod = Convert.ToString(drv["GetMethod"]);
        if (GetMethod == null || GetMethod.Length == 0)
        {
            GetMethod = "string";
        }

        GetMethod2 = Convert.ToString(drv["GetMethod2"]);
        if (GetMethod2 == null)
        {
            GetMethod2 = "";
        }

        string strTemp=Convert.ToString(drv["SeqID"]);
        if (strTemp == null || strTemp.Length == 0)
        {
            SeqID = 1;
        }
        else
        {
            SeqID = Convert.ToInt32(strTemp);
        }
        ColStartTag=Convert.ToString(drv["ColStartTag"]);
        strTemp = Convert.ToString(drv["ColStartTagOffset"]);
        if (strTemp == null || strTemp.Length == 0)
        {
            ColStartTagOffset = 1;
        }
        else
        {
            ColStartTagOffset = Convert.ToInt32(strTemp);
        }
        ColStartTagNeedDelete = Convert.ToString(drv["ColStartTagNeedDelete"]);
        if (ColStartTagNeedDelete == null || ColStartTagNeedDelete.Length == 0)
        {
            ColStartTagNeedDelete = "1";
        }
        ColEndTag=Convert.ToString(drv["ColEndTag"]);
        strTemp = Convert.ToString(drv["ColEndTagOffset"]);
        if (strTemp == null || strTemp.Length == 0)
        {
            ColEndTagOffset = 1;
        }
        else
        {
            ColEndTagOffset = Convert.ToInt32(strTemp);
        }
        ColEndTagNeedDelete = Convert.ToString(drv["ColEndTagNeedDelete"]);
        if (ColEndTagNeedDelete == null || ColEndTagNeedDelete.Length == 0)
        {
            ColEndTagNeedDelete = "1";
        }

        ColNeedDelete = Convert.ToString(drv["ColNeedDelete"]);
        if (ColNeedDelete == null || ColNeedDelete.Length == 0)
        {
            ColNeedDelete = "1";
        }
    }

    /// <summary>
    /// Writes the fields back to a row, into the same columns that loading reads.
    /// </summary>
    public void GetValueFromAttribute(DataRowView drv)
    {
        drv["SearchID"] = SearchID;
        drv["ColTitle"] = ColTitle;
        drv["ColType"] = ColType;
        drv["SeqID"]=SeqID;
        drv["ColStartTag"] = ColStartTag;
        drv["ColStartTagOffset"] = ColStartTagOffset;
        drv["ColStartTagNeedDelete"] = ColStartTagNeedDelete;
        drv["ColEndTag"] = ColEndTag;
        drv["ColEndTagOffset"] = ColEndTagOffset;
        drv["ColEndTagNeedDelete"] = ColEndTagNeedDelete;
        drv["ColNeedDelete"] = ColNeedDelete;
        drv["GetMethod"] = GetMethod;

        // Written even when empty, so a blank GetMethod2 is stored as an empty string rather than
        // DBNull.
        drv["GetMethod2"] = GetMethod2;
    }

    /// <summary>
    /// Same column list as the DataRowView overload.
    /// </summary>
    public void GetValueFromAttribute(DataRow drv)
    {
        drv["SearchID"] = SearchID;
        drv["ColTitle"] = ColTitle;
        drv["ColType"] = ColType;
        drv["SeqID"] = SeqID;
        drv["ColStartTag"] = ColStartTag;
        drv["ColStartTagOffset"] = ColStartTagOffset;
        drv["ColStartTagNeedDelete"] = ColStartTagNeedDelete;
        drv["ColEndTag"] = ColEndTag;
        drv["ColEndTagOffset"] = ColEndTagOffset;
        drv["ColEndTagNeedDelete"] = ColEndTagNeedDelete;
        drv["ColNeedDelete"] = ColNeedDelete;
        drv["GetMethod"] = GetMethod;

        // Written even when empty, as in the DataRowView overload.
        drv["GetMethod2"] = GetMethod2;
    }
}
