/*
 * Holds one search-page definition as public fields: the site, request method, encoding, tag
 * strings with offsets and delete flags, row and page counts, URLs and a few saved text settings.
 * The constructor calls SetEmpty to set defaults. A SetAttributeValue overload then loads the
 * fields from a DataRowView or DataRow, and a blank cell falls back to a fixed default.
 * GetValueFromAttribute copies the fields back into a row under the same column names. The two
 * load overloads repeat identical steps, and so do the two store overloads, so a column change has
 * to be made in all four.
 */
using System;
using System.Data;

public class CSearchPageDefine
{
    /// <summary>
    /// Read with Convert.ToInt32 and no blank check, so a DBNull or non-numeric SearchID cell makes
    /// loading throw instead of falling back to 0.
    /// </summary>
    public int SearchID;
    public int Step;

    /// <summary>
    /// The four tag offsets are 1 after SetEmpty and also when their cell is blank on load. A
    /// non-blank cell must parse as an int, or Convert.ToInt32 throws a FormatException.
    /// </summary>
    public int PageStartTagOffset;
    public int PageEndTagOffset;
    public int RowStartTagOffset;
    public int RowEndTagOffset;
    /// <summary>
    /// PageRowNum is 0 both after SetEmpty and after a blank load. RowColNum is 0 after SetEmpty
    /// but 1 after a blank load, so a fresh object and one loaded from a blank cell hold different
    /// values.
    /// </summary>
    public int PageRowNum;
    public int RowColNum;
    /// <summary>
    /// TotalSearchPageNum is 1 both after SetEmpty and after a blank load.
    /// </summary>
    public int TotalSearchPageNum;
    public string SearchTitle;
    public string WebSite;
    /// <summary>
    /// SetEmpty sets "Get", but loading a blank cell sets "GET". Any non-blank text is kept exactly
    /// as stored.
    /// </summary>
    public string Method;
    /// <summary>
    /// SetEmpty sets "Default", but loading a blank cell sets lower-case "default". Code comparing
    /// this value must allow for both spellings.
    /// </summary>
    public string EncodeType;
    public string EmptyTag;
    public string PageStartTag;
    /// <summary>
    /// The four NeedDelete flags are strings rather than bools. They are "1" after SetEmpty and
    /// when blank on load, and any other cell text is kept verbatim.
    /// </summary>
    public string PageStartTagNeedDelete;
    public string PageEndTag;
    public string PageEndTagNeedDelete;
    public string NextPageTag;
    public string NextPageUrlModel;
    public string RowStartTag;
    public string RowStartTagNeedDelete;
    public string RowEndTag;
    public string RowEndTagNeedDelete;
    public string SearchUrl;
    public string ResponseUrl;
    public string SubGetSql;
    public string SavePrd;
    public string SaveAtPageEnd;

    /// <summary>
    /// Calling SetEmpty here means a new instance never holds null strings or zero offsets before a
    /// row is loaded.
    /// </summary>
    public  CSearchPageDefine()
    {
        SetEmpty();
    }

    /// <summary>
    /// Restores every field to its default. It can be called again to reuse the instance before
    /// loading a different row.
    /// </summary>
    public void SetEmpty()
    {
        SearchID = 0;
        Step=1;
        PageStartTagOffset = 1;
        PageEndTagOffset = 1;
        RowStartTagOffset = 1;
        RowEndTagOffset = 1;
        PageRowNum=0;
        RowColNum=0;
        SearchTitle = "";
        WebSite = "";
        Method = "Get";
        EncodeType = "Default";
        EmptyTag = "";
        PageStartTag = "";
        PageStartTagNeedDelete = "1";
        PageEndTag = "";
        PageEndTagNeedDelete = "1";
        NextPageTag = "";
        NextPageUrlModel = "";
        RowStartTag = "";
        RowStartTagNeedDelete = "1";
        RowEndTag = "";
        RowEndTagNeedDelete = "1";
        TotalSearchPageNum = 1;
        SearchUrl = "";
        ResponseUrl = "";
        SubGetSql = "";
        SavePrd = "";
        SaveAtPageEnd="";
    }

    /// <summary>
    /// Fills every field from the row by column name, and the row must contain each column read
    /// here or the indexer throws. Optional values are first read as text with Convert.ToString. A
    /// DBNull cell becomes an empty string, so the Length == 0 test is what actually selects each
    /// default.
    /// </summary>
    public void SetAttributeValue(DataRowView drv)
    {
       SearchID=Convert.ToInt32(drv["SearchID"]);
       SearchTitle = Convert.ToString(drv["SearchTitle"]);   
       // Example: a DBNull Step cell gives "" and then Step = 1. A cell holding 3 gives "3" and
       // then Step = 3.
       string strTemp=Convert.ToString(drv["Step"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            Step = 1;
       }
       else
       {
           Step = Convert.ToInt32(strTemp);
       }
       WebSite=Convert.ToString(drv["WebSite"]);
       Method = Convert.ToString(drv["Method"]);
       if (Method == null || Method.Length == 0)
       {
            Method = "GET";
       }
       EncodeType = Convert.ToString(drv["EncodeType"]);
       if (EncodeType == null || EncodeType.Length == 0)
       {
            EncodeType = "default";
       }
       // EmptyTag and the start and end tags have no fallback, so a blank cell leaves an empty
       // string.
       EmptyTag = Convert.ToString(drv["EmptyTag"]); 
       PageStartTag=Convert.ToString(drv["PageStartTag"]); 
       strTemp=Convert.ToString(drv["PageStartTagOffset"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            PageStartTagOffset = 1;
       }
       else
       {
           PageStartTagOffset = Convert.ToInt32(strTemp);
       }
       PageStartTagNeedDelete = Convert.ToString(drv["PageStartTagNeedDelete"]);
       if (PageStartTagNeedDelete == null || PageStartTagNeedDelete.Length == 0)
       {
            PageStartTagNeedDelete = "1";
       }
       PageEndTag=Convert.ToString(drv["PageEndTag"]);        
       strTemp=Convert.ToString(drv["PageEndTagOffset"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            PageEndTagOffset = 1;
       }
       else
       {
           PageEndTagOffset = Convert.ToInt32(strTemp);
       }
       PageEndTagNeedDelete = Convert.ToString(drv["PageEndTagNeedDelete"]);
       if (PageEndTagNeedDelete == null || PageEndTagNeedDelete.Length == 0)
       {
            PageEndTagNeedDelete = "1";
       }       
       NextPageTag=Convert.ToString(drv["NextPageTag"]); 
       NextPageUrlModel=Convert.ToString(drv["NextPageUrlModel"]);
       RowStartTag = Convert.ToString(drv["RowStartTag"]);
       strTemp = Convert.ToString(drv["RowStartTagOffset"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            RowStartTagOffset = 1;
       }
       else
       {
           RowStartTagOffset = Convert.ToInt32(strTemp);
       }
       RowStartTagNeedDelete = Convert.ToString(drv["RowStartTagNeedDelete"]);
       if (RowStartTagNeedDelete == null || RowStartTagNeedDelete.Length == 0)
       {
            RowStartTagNeedDelete = "1";
       }       
       RowEndTag = Convert.ToString(drv["RowEndTag"]); 
       strTemp = Convert.ToString(drv["RowEndTagOffset"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            RowEndTagOffset = 1;
       }
       else
       {
           RowEndTagOffset = Convert.ToInt32(strTemp);
       }   
       RowEndTagNeedDelete = Convert.ToString(drv["RowEndTagNeedDelete"]);
       if (RowEndTagNeedDelete == null || RowEndTagNeedDelete.Length == 0)
       {
            RowEndTagNeedDelete = "1";
       }
       // PageRowNum falls back to 0 here, while the neighbouring counts fall back to 1.
       strTemp = Convert.ToString(drv["PageRowNum"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            PageRowNum = 0;
       }
       else
       {
           PageRowNum = Convert.ToInt32(strTemp);
       }
       strTemp = Convert.ToString(drv["RowColNum"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            RowColNum = 1;
       }
       else
       {
           RowColNum = Convert.ToInt32(strTemp);
       }
       strTemp = Convert.ToString(drv["TotalSearchPageNum"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            TotalSearchPageNum = 1;
       }
       else
       {
           TotalSearchPageNum = Convert.ToInt32(strTemp);
       }         
       // These URL and text fields are copied without defaults.
       SearchUrl = Convert.ToString(drv["SearchUrl"]);
       ResponseUrl = Convert.ToString(drv["ResponseUrl"]);
       SubGetSql = Convert.ToString(drv["SubGetSql"]);
       SavePrd=Convert.ToString(drv["SavePrd"]);
       SaveAtPageEnd = Convert.ToString(drv["SaveAtPageEnd"]);

    }

    /// <summary>
    /// Runs the same steps with the same defaults as the DataRowView overload, for callers that
    /// hold a DataRow.
    /// </summary>
    public void SetAttributeValue(DataRow drv)
    {
       SearchID=Convert.ToInt32(drv["SearchID"]);
       SearchTitle = Convert.ToString(drv["SearchTitle"]);   
       string strTemp=Convert.ToString(drv["Step"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            Step = 1;
       }
       else
       {
           Step = Convert.ToInt32(strTemp);
       }
       WebSite=Convert.ToString(drv["WebSite"]);
       Method = Convert.ToString(drv["Method"]);
       if (Method == null || Method.Length == 0)
       {
            Method = "GET";
       }
       EncodeType = Convert.ToString(drv["EncodeType"]);
       if (EncodeType == null || EncodeType.Length == 0)
       {
            EncodeType = "default";
       }
       EmptyTag = Convert.ToString(drv["EmptyTag"]); 
       PageStartTag=Convert.ToString(drv["PageStartTag"]); 
       strTemp=Convert.ToString(drv["PageStartTagOffset"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            PageStartTagOffset = 1;
       }
       else
       {
           PageStartTagOffset = Convert.ToInt32(strTemp);
       }
       PageStartTagNeedDelete = Convert.ToString(drv["PageStartTagNeedDelete"]);
       if (PageStartTagNeedDelete == null || PageStartTagNeedDelete.Length == 0)
       {
            PageStartTagNeedDelete = "1";
       }
       PageEndTag=Convert.ToString(drv["PageEndTag"]);        
       strTemp=Convert.ToString(drv["PageEndTagOffset"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            PageEndTagOffset = 1;
       }
       else
       {
           PageEndTagOffset = Convert.ToInt32(strTemp);
       }
       PageEndTagNeedDelete = Convert.ToString(drv["PageEndTagNeedDelete"]);
       if (PageEndTagNeedDelete == null || PageEndTagNeedDelete.Length == 0)
       {
            PageEndTagNeedDelete = "1";
       }       
       NextPageTag=Convert.ToString(drv["NextPageTag"]); 
       NextPageUrlModel=Convert.ToString(drv["NextPageUrlModel"]);
       RowStartTag = Convert.ToString(drv["RowStartTag"]);
       strTemp = Convert.ToString(drv["RowStartTagOffset"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            RowStartTagOffset = 1;
       }
       else
       {
           RowStartTagOffset = Convert.ToInt32(strTemp);
       }
       RowStartTagNeedDelete = Convert.ToString(drv["RowStartTagNeedDelete"]);
       if (RowStartTagNeedDelete == null || RowStartTagNeedDelete.Length == 0)
       {
            RowStartTagNeedDelete = "1";
       }       
       RowEndTag = Convert.ToString(drv["RowEndTag"]); 
       strTemp = Convert.ToString(drv["RowEndTagOffset"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            RowEndTagOffset = 1;
       }
       else
       {
           RowEndTagOffset = Convert.ToInt32(strTemp);
       }   
       RowEndTagNeedDelete = Convert.ToString(drv["RowEndTagNeedDelete"]);
       if (RowEndTagNeedDelete == null || RowEndTagNeedDelete.Length == 0)
       {
            RowEndTagNeedDelete = "1";
       }
       strTemp = Convert.ToString(drv["PageRowNum"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            PageRowNum = 0;
       }
       else
       {
           PageRowNum = Convert.ToInt32(strTemp);
       }
       strTemp = Convert.ToString(drv["RowColNum"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            RowColNum = 1;
       }
       else
       {
           RowColNum = Convert.ToInt32(strTemp);
       }
       strTemp = Convert.ToString(drv["TotalSearchPageNum"]);
       if (strTemp == null || strTemp.Length == 0)
       {
            TotalSearchPageNum = 1;
       }
       else
       {
           TotalSearchPageNum = Convert.ToInt32(strTemp);
       }         
       SearchUrl = Convert.ToString(drv["SearchUrl"]);
       ResponseUrl = Convert.ToString(drv["ResponseUrl"]);
       SubGetSql = Convert.ToString(drv["SubGetSql"]);
       SavePrd=Convert.ToString(drv["SavePrd"]);
       SaveAtPageEnd = Convert.ToString(drv["SaveAtPageEnd"]);

    }

    /// <summary>
    /// Writes the fields into the row under the names loading reads, so a row stored here and
    /// loaded back gives the same values. SubGetSql, SavePrd and SaveAtPageEnd are not written, so
    /// those cells keep whatever the row already held.
    /// </summary>
    public void GetValueFromAttribute(DataRowView drv)
    {
        drv["SearchID"]=SearchID;
        drv["SearchTitle"]=SearchTitle;
        drv["Step"]=Step;
        drv["WebSite"]=WebSite;
        drv["Method"]=Method;
        drv["EncodeType"]=EncodeType;
        drv["EmptyTag"]=EmptyTag;
        drv["PageStartTag"]=PageStartTag;
        drv["PageStartTagOffset"]=PageStartTagOffset;
        drv["PageStartTagNeedDelete"]=PageStartTagNeedDelete;
        drv["PageEndTag"]=PageEndTag; 
        drv["PageEndTagOffset"]=PageEndTagOffset;
        drv["PageEndTagNeedDelete"]=PageEndTagNeedDelete;
        drv["NextPageTag"]=NextPageTag;
        drv["NextPageUrlModel"]=NextPageUrlModel;
        drv["RowStartTag"]=RowStartTag;
        drv["RowStartTagOffset"]=RowStartTagOffset;
        drv["RowStartTagNeedDelete"]=RowStartTagNeedDelete;
        drv["RowEndTag"]=RowEndTag;
        drv["RowEndTagOffset"] = RowEndTagOffset;
        drv["RowEndTagNeedDelete"] = RowEndTagNeedDelete;
        drv["PageRowNum"]=PageRowNum;
        drv["RowColNum"]=RowColNum;
        drv["TotalSearchPageNum"]=TotalSearchPageNum;
        drv["SearchUrl"] = SearchUrl;
        drv["ResponseUrl"] = ResponseUrl;
    }

    /// <summary>
    /// Writes the same columns as the DataRowView overload and likewise leaves SubGetSql, SavePrd
    /// and SaveAtPageEnd untouched.
    /// </summary>
    public void GetValueFromAttribute(DataRow drv)
    {
        drv["SearchID"]=SearchID;
        drv["SearchTitle"]=SearchTitle;
        drv["Step"]=Step;
        drv["WebSite"]=WebSite;
        drv["Method"]=Method;
        drv["EncodeType"]=EncodeType;
        drv["EmptyTag"]=EmptyTag;
        drv["PageStartTag"]=PageStartTag;
        drv["PageStartTagOffset"]=PageStartTagOffset;
        drv["PageStartTagNeedDelete"]=PageStartTagNeedDelete;
        drv["PageEndTag"]=PageEndTag; 
        drv["PageEndTagOffset"]=PageEndTagOffset;
        drv["PageEndTagNeedDelete"]=PageEndTagNeedDelete;
        drv["NextPageTag"]=NextPageTag;
        drv["NextPageUrlModel"]=NextPageUrlModel;
        drv["RowStartTag"]=RowStartTag;
        drv["RowStartTagOffset"]=RowStartTagOffset;
        drv["RowStartTagNeedDelete"]=RowStartTagNeedDelete;
        drv["RowEndTag"]=RowEndTag;
        drv["RowEndTagOffset"] = RowEndTagOffset;
        drv["RowEndTagNeedDelete"] = RowEndTagNeedDelete;
        drv["PageRowNum"]=PageRowNum;
        drv["RowColNum"]=RowColNum;
        drv["TotalSearchPageNum"]=TotalSearchPageNum;
        drv["SearchUrl"] = SearchUrl;
        drv["ResponseUrl"] = ResponseUrl;
    }

}
