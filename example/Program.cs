/*
 * Exercises the library from the console in three steps that share nothing but the output:
 * registration queries, a save and a load of each rule kind through a one-row table, and the
 * guessers applied to every argument.
 */
using System;
using System.Data;
using Image360;

// What a caller of the library does: the machine code and registration state, a search page rule
// and a column rule saved into rows and loaded back, and guesses for each text on the command line.
class Program
{
    /// <summary>
    /// Builds a table with one column per comma-separated name and a single row whose cells all
    /// start as DBNull, so any cell the save does not write stays blank when the rule is loaded
    /// back.
    /// </summary>
    static DataTable Table(string columns)
    {
        var table = new DataTable();
        foreach (string column in columns.Split(','))
        {
            table.Columns.Add(column);
        }
        table.Rows.Add(table.NewRow());
        return table;
    }

    static void Main(string[] args)
    {
        var reg = new CReg();
        Console.WriteLine("machine code: " + reg.GetSerialCode());
        Console.WriteLine("registered: " + reg.CheckIsReg());

        var page = new CSearchPageDefine { SearchID = 1, SearchTitle = "offers", SearchUrl = "http://localhost/search", RowStartTag = "<tr>", PageRowNum = 20 };
        DataTable pages = Table("SearchID,SearchTitle,Step,WebSite,Method,EncodeType,EmptyTag,PageStartTag,PageStartTagOffset,PageStartTagNeedDelete,PageEndTag,PageEndTagOffset,PageEndTagNeedDelete,NextPageTag,NextPageUrlModel,RowStartTag,RowStartTagOffset,RowStartTagNeedDelete,RowEndTag,RowEndTagOffset,RowEndTagNeedDelete,PageRowNum,RowColNum,TotalSearchPageNum,SearchUrl,ResponseUrl,SubGetSql,SavePrd,SaveAtPageEnd");
        page.GetValueFromAttribute(pages.Rows[0]);
        var loadedPage = new CSearchPageDefine();
        // A fresh object is loaded from the same row, so the printed values show what the save
        // wrote, not what the first object still holds.
        loadedPage.SetAttributeValue(pages.Rows[0]);
        Console.WriteLine("page rule: " + loadedPage.SearchTitle + " " + loadedPage.SearchUrl + " " + loadedPage.RowStartTag + " rows " + loadedPage.PageRowNum);

        var column = new CSearchPageDefineDetail { SearchID = 1, SeqID = 3, ColTitle = "price", ColStartTag = "<td>", GetMethod = "text", GetMethod2 = "trim" };
        DataTable columns = Table("SearchID,ColTitle,ColType,SeqID,ColStartTag,ColStartTagOffset,ColStartTagNeedDelete,ColEndTag,ColEndTagOffset,ColEndTagNeedDelete,ColNeedDelete,GetMethod,GetMethod2");
        // The column rule goes through the DataRowView overloads via DefaultView, where the page
        // rule used the DataRow itself.
        column.GetValueFromAttribute(columns.DefaultView[0]);
        var loadedColumn = new CSearchPageDefineDetail();
        loadedColumn.SetAttributeValue(columns.DefaultView[0]);
        Console.WriteLine("column rule: " + loadedColumn.ColTitle + " " + loadedColumn.SeqID + " " + loadedColumn.ColStartTag + " " + loadedColumn.GetMethod + " " + loadedColumn.GetMethod2);

        foreach (string text in args)
        {
            string remarks = "";
            string name = column.GuessColumnName(text, ref remarks);
            string colName = "", colRemarks = "";
            column.GuessColFromShowText(text, ref colName, ref colRemarks);
            // Both start at 0 since FilePath sets them only for text with a '|' part:
            // "a.jpg|800,600" prints a.jpg 800x600, while plain "a.jpg" prints a.jpg 0x0.
            int width = 0, height = 0;
            string path = ProBase.FilePath(text, ref width, ref height);
            Console.WriteLine(text + ": GuessColumnName " + name + " " + remarks + "; GuessColFromShowText " + colName + " " + colRemarks + "; FilePath " + path + " " + width + "x" + height);
        }
    }
}
