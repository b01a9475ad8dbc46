/*
 * Converts between Excel workbooks and ADO.NET DataTable and DataSet objects using NPOI.
 * ExcelToDataTable reads the first sheet of a binary .xls file into letter-named columns.
 * ExcelToDataSet opens .xls or .xlsx and turns every sheet into a table, through either
 * GetSheetDataTable (letter columns, every sheet row kept) or GetFirstSheetDataTable (row 0
 * supplies the column names). FirstTitleExcelToDataTable reads only the first sheet and expects a
 * header row. DataSetToExcel goes the other way: it writes each table as an .xlsx sheet and passes
 * every value through GetValue, so all cells are written as text.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections;
using System.Data;
using System.IO;

namespace BLL.Common
{

    /// <summary>
    /// Every member is static and no fields are shared, so calls do not depend on each other or on
    /// their order.
    /// </summary>
    public class NPOIHelper
    {
        ///<summary>  
        /// excel表转datatable  
        ///</summary>  
        public static DataTable ExcelToDataTable(string filePath)
        {
            // Sheet 0 is read with HSSFWorkbook whatever the extension, so only the binary .xls
            // format is accepted. For any other content the constructor throws, and nothing in
            // this method catches it.
            var data = new DataTable();
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);//默认读取第一个sheet  
                // The table starts with five columns, A to E; a row with more cells adds the
                // columns it needs.
                for (int i = 0; i < 5; i++)
                {
                    // Columns are added by name only, so each one is a string column.
                    data.Columns.Add(Convert.ToChar(65 + i).ToString());
                }
                // The enumerator yields only rows that exist in the sheet, so a gap between rows
                // is not kept. A DataTable row's position can therefore differ from its sheet row
                // number.
                IEnumerator rows = sheet.GetRowEnumerator();
                while (rows.MoveNext())
                {
                    var row = (HSSFRow)rows.Current;
                    // LastCellNum is one past the last cell index. A row whose last cell is at
                    // index 6 has LastCellNum 7 and grows the table to seven columns, A to G.
                    while (data.Columns.Count < row.LastCellNum)
                    {
                        data.Columns.Add(Convert.ToChar(65 + data.Columns.Count).ToString());
                    }
                    var dr = data.NewRow();
                    for (var c = 0; c < row.LastCellNum; c++)
                    {
                        var cell = row.GetCell(c);
                        // A missing cell and a blank cell are stored differently: null here, and
                        // the marker text "[null]" for a Blank cell.
                        if (cell == null)
                        {
                            dr[c] = null;
                        }
                        else
                        {
                            switch (cell.CellType)
                            {
                                case CellType.Blank:
                                    dr[c] = "[null]";
                                    break;
                                case CellType.Boolean:
                                    dr[c] = cell.BooleanCellValue;
                                    break;
                                case CellType.Numeric:
                                    dr[c] = cell.ToString();
                                    break;
                                case CellType.String:
                                    dr[c] = cell.StringCellValue;
                                    break;
                                case CellType.Error:
                                    // ErrorCellValue is the numeric error code, not the text Excel
                                    // shows for the error.
                                    dr[c] = cell.ErrorCellValue;
                                    break;
                                case CellType.Formula:
                                    // NumericCellValue throws when the cached formula result is
                                    // not a number, and the catch then reads it as a string. If
                                    // that read also throws, the exception leaves this method.
                                    try
                                    {
                                        dr[c] = cell.NumericCellValue;
                                    }
                                    catch
                                    {
                                        dr[c] = cell.StringCellValue;
                                    }
                                    break;
                                default:
                                    dr[c] = "=" + cell.CellFormula;
                                    break;
                            }
                        }
                    }
                    // Every enumerated row is added, even one with no cells; its LastCellNum gives
                    // no loop passes and the row stays empty.
                    data.Rows.Add(dr);
                }
            }

            return data;
        }

        /// <summary>
        /// DataSet
        /// </summary>
        /// <param name="filePath">将excel文件转换成dataset数据源</param>
        /// <param name="strMsg">异常信息</param>
        /// <param name="firstTitle">第一行是否为列名(默认不是) true-第一行是列名，false-第一行不是列名</param>
        /// <returns>返回dataset</returns>
        public static DataSet ExcelToDataSet(string filePath, out string strMsg, bool firstTitle = false)
        {
            strMsg = "";
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // These two lines run before the try, so a null filePath throws to the caller instead
            // of returning null.
            string fileExtension = System.IO.Path.GetExtension(filePath).ToLower();
            string fileName = System.IO.Path.GetFileName(filePath).ToLower();
            try
            {
                ISheet sheet = null;
                int sheetCount = 0;
                using (FileStream fs = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // Only ".xlsx" and ".xls" are read, compared after lower-casing. Any other
                    // extension returns an empty DataSet with strMsg still empty.
                    if (fileExtension == ".xlsx")
                    {
                        XSSFWorkbook xssfworkbook = new XSSFWorkbook(fs);
                        sheetCount = xssfworkbook.NumberOfSheets;
                        // Each sheet becomes one table named by its trimmed sheet name, in
                        // workbook order. A sheet whose reader returns null is left out of the
                        // DataSet.
                        for (int i = 0; i < sheetCount; i++)
                        {
                            string sheetname = xssfworkbook.GetSheetName(i);
                            sheet = xssfworkbook.GetSheet(sheetname);
                            if (sheet != null)
                            {
                                //判断Sheet读取类型
                                if (firstTitle)
                                {
                                    // Each reader call assigns strMsg, so once the loop ends it
                                    // holds the outcome of the last sheet read.
                                    dt = GetFirstSheetDataTable(sheet, out strMsg);
                                }
                                else
                                {
                                    dt = GetSheetDataTable(sheet, out strMsg);
                                }

                                if (dt != null)
                                {
                                    dt.TableName = sheetname.Trim();
                                    ds.Tables.Add(dt);
                                }
                                else
                                {
                                    // The reader's message is prefixed here, the sheet is skipped,
                                    // and the loop goes on to the next sheet.
                                    strMsg = "Sheet数据获取失败，原因：" + strMsg;
                                }
                            }
                        }
                    }
                    else if (fileExtension == ".xls")
                    {
                        // This branch mirrors the .xlsx one and differs only in using HSSFWorkbook
                        // for the binary format.
                        HSSFWorkbook hssfworkbook = new HSSFWorkbook(fs);
                        sheetCount = hssfworkbook.NumberOfSheets;
                        for (int i = 0; i < sheetCount; i++)
                        {
                            string sheetname = hssfworkbook.GetSheetName(i);
                            sheet = hssfworkbook.GetSheet(sheetname);
                            if (sheet != null)
                            {
                                //判断Sheet读取类型
                                if (firstTitle)
                                {
                                    dt = GetFirstSheetDataTable(sheet, out strMsg);
                                }
                                else
                                {
                                    dt = GetSheetDataTable(sheet, out strMsg);
                                }

                                if (dt != null)
                                {
                                    dt.TableName = sheetname.Trim();
                                    ds.Tables.Add(dt);
                                }
                                else
                                {
                                    strMsg = "Sheet数据获取失败，原因：" + strMsg;
                                }
                            }
                        }
                    }
                }
                return ds;
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing file or content that does not match the
                // extension, returns null with the exception's message in strMsg.
                strMsg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 根据指定的Sheet获取相应的DataTable,列名统一为excel表的列号
        /// </summary>
        /// <param name="sheet">NPOI ISheet对象</param>
        /// <param name="strMsg">异常信息</param>
        /// <returns></returns>
        private static DataTable GetSheetDataTable(ISheet sheet, out string strMsg)
        {
            strMsg = "";
            DataTable dt = new DataTable();
            string sheetname = sheet.SheetName;
            int rowStar = 0;
            int rowEnd = sheet.LastRowNum;
            int coulum = 0;
            // The first pass looks for the widest row, and that row's LastCellNum sets the column
            // count, so every later cell index fits a column. For example, rows with LastCellNum
            // 3, 7 and 5 give seven columns, A to G.
            IRow rowColumu = sheet.GetRow(0);
            for (int i = rowStar; i <= rowEnd; i++)
            {
                IRow row = sheet.GetRow(i);
                if (row != null && coulum < row.LastCellNum)
                {
                    coulum = row.LastCellNum;
                    rowColumu = row;
                }
            }
            // If the sheet has no rows, GetRow(0) is null and no row replaces it. Reading
            // LastCellNum then throws, and the catch reports the sheet as having no data.
            try
            {
                //获取最大列数
                for (int i = 0; i < rowColumu.LastCellNum; i++)
                {
                    dt.Columns.Add(Convert.ToChar(65 + i).ToString());//*	统一列名为A、B、C、D、，即excel表的列号
                }
            }
            catch
            {
                strMsg = "工作表" + sheetname + "中无数据";
                return null;
            }
            //插入每行数据
            for (int i = rowStar; i <= rowEnd; i++)
            {
                IRow rowData = sheet.GetRow(i);
                var dr = dt.NewRow();
                if (rowData != null)
                {
                    // Cells before FirstCellNum are never set, so those columns hold DBNull. A
                    // missing cell inside the range is left as DBNull too.
                    for (int j = rowData.FirstCellNum; j < rowData.LastCellNum; j++)
                    {
                        if (rowData.GetCell(j) != null)
                        {
                            ICell cell = rowData.GetCell(j);
                            switch (cell.CellType)
                            {
                                case CellType.Blank:
                                    // A Blank cell becomes an empty string, unlike a missing cell,
                                    // which stays DBNull.
                                    dr[j] = "";
                                    break;
                                case CellType.Numeric:
                                    // Only the listed format ids are read as dates. A date cell
                                    // with any other format id is stored as its serial number.
                                    switch (cell.CellStyle.DataFormat)
                                    {
                                        //日期类型
                                        case 14:
                                        case 31:
                                        case 57:
                                        case 58:
                                            dr[j] = cell.DateCellValue;
                                            break;
                                        default:
                                            dr[j] = cell.NumericCellValue;
                                            break;
                                    }
                                    //百分比
                                    //177 "0.00%" 
                                    //178 "0.00%"      
                                    //188 "0.00%"   
                                    if (cell.CellStyle.DataFormat == 177 || cell.CellStyle.DataFormat == 178 || cell.CellStyle.DataFormat == 188)
                                    {
                                        dr[j] = cell.NumericCellValue.ToString("#0.00");
                                    }
                                    break;
                                case CellType.String:
                                    dr[j] = cell.StringCellValue;
                                    break;
                                case CellType.Formula:
                                    // NumericCellValue throws when the cached result is not
                                    // numeric, and the string read is tried next. If that also
                                    // throws, the cell stays DBNull.
                                    try
                                    {
                                        dr[j] = cell.NumericCellValue;
                                        //百分比
                                        //177 "0.00%" 
                                        //178 "0.00%"      
                                        //188 "0.00%"   
                                        if (cell.CellStyle.DataFormat == 177 || cell.CellStyle.DataFormat == 178 || cell.CellStyle.DataFormat == 188)
                                        {
                                            dr[j] = cell.NumericCellValue.ToString("#0.00");
                                        }
                                    }
                                    catch
                                    {
                                        try
                                        {
                                            dr[j] = cell.StringCellValue;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    break;
                                default:
                                    // Other types, such as Boolean or Error, are kept as NPOI's
                                    // display text, e.g. "TRUE" or "#DIV/0!".
                                    dr[j] = cell.ToString();
                                    break;
                            }
                        }
                    }
                }
                // The row is added even when rowData is null, which keeps table positions aligned
                // with sheet rows.
                dt.Rows.Add(dr);
            }
            return dt;
        }


        /// <summary>
        /// Reads a sheet whose row 0 is a header: column names come from row 0 and data from the
        /// rows after FirstRowNum. Any exception returns null, with its message in strMsg.
        /// </summary>
        private static DataTable GetFirstSheetDataTable(ISheet sheet, out string strMsg)
        {
            strMsg = string.Empty;
            DataTable dataTable = new DataTable();
            FileStream fs = null;
            try
            {
                System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
                // The header is always row 0, not FirstRowNum. If row 0 is missing, headerRow is
                // null, the next line throws, and the method returns null.
                IRow headerRow = sheet.GetRow(0);
                int cellCount = headerRow.LastCellNum;

                for (int k = 0; k < cellCount; k++)
                {
                    ICell cell = headerRow.GetCell(k);
                    // A header cell that is missing is named by its index, so an untitled fourth
                    // column becomes "3". Two header cells with the same trimmed text make
                    // Columns.Add throw, and the method returns null.
                    if (cell != null)
                    {
                        dataTable.Columns.Add(cell.ToString().Trim());
                    }
                    else
                    {
                        dataTable.Columns.Add(k.ToString());
                    }
                }

                // Data starts after FirstRowNum; when the sheet starts at row 0, that is row 1.
                for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
                {
                    // A missing row gives a null here and, like a row with no cells, an empty
                    // DataRow.
                    IRow row = sheet.GetRow(i);
                    DataRow dataRow = dataTable.NewRow();
                    if (row == null)
                    {
                        dataTable.Rows.Add(dataRow);
                        continue;
                    }

                    // Only the first cellCount columns are read, so cells to the right of the
                    // header's last cell are dropped.
                    for (int j = row.FirstCellNum; j < cellCount; j++)
                    {
                        // A row with no cells has FirstCellNum -1. This check skips every pass for
                        // such a row, so GetCell is never reached with -1 and the row stays empty.
                        if (row.PhysicalNumberOfCells == 0)
                        {
                            continue;
                        }
                        if (row.GetCell(j) != null)
                        {
                            // Dates are recognised by DateUtil from the cell's format, so any date
                            // format counts, not only fixed ids. Every other cell is stored as its
                            // NPOI text.
                            if (row.GetCell(j).CellType == CellType.Numeric && DateUtil.IsCellDateFormatted(row.GetCell(j)))
                            {
                                dataRow[j] = row.GetCell(j).DateCellValue;
                            }
                            else
                            {
                                dataRow[j] = row.GetCell(j).ToString();
                            }

                        }
                    }
                    dataTable.Rows.Add(dataRow);
                }

                return dataTable;
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                if (fs != null)
                {
                    fs.Close();
                }
                return null;
            }
        }

        /// <summary>
        /// 将excel中的数据导入到DataTable中
        /// 仅第一个sheet为数据源
        /// 第 一行必须是列名
        /// </summary>
        /// <param name="strFileName">excel文件路径</param>
        /// <returns>导入成功的DataTable</returns>
        public static System.Data.DataTable FirstTitleExcelToDataTable(string strFileName)
        {

            // Returns an empty DataTable when no workbook is opened, and null on any exception,
            // with no message given.
            System.Data.DataTable dataTable = new System.Data.DataTable();
            FileStream fs = null;
            IWorkbook workbook = null;
            try
            {
                using (fs = System.IO.File.OpenRead(strFileName))
                {
                    // The extension is chosen by substring, in any case. ".xlsx" is tested first
                    // because it also contains ".xls".
                    if (strFileName.IndexOf(".xlsx", StringComparison.OrdinalIgnoreCase) > 0)
                        workbook = new XSSFWorkbook(fs);//xlsx  
                    else if (strFileName.IndexOf(".xls", StringComparison.OrdinalIgnoreCase) > 0)
                        workbook = new HSSFWorkbook(fs);//.xls

                    // workbook stays null when neither extension appears after the first
                    // character, as in "data.csv". In that case a table with no columns is
                    // returned.
                    if (workbook != null)
                    {
                        // Only sheet 0 is read, and row 0 must hold the column names.
                        ISheet sheet = workbook.GetSheetAt(0);

                        System.Collections.IEnumerator rows = sheet.GetRowEnumerator();
                        IRow headerRow = sheet.GetRow(0);
                        int cellCount = headerRow.LastCellNum;

                        //获取最大列数
                        for (int j = 0; j < cellCount; j++)
                        {
                            ICell cell = headerRow.GetCell(j);
                            // A missing header cell is not given a fallback name: ToString on a
                            // null cell throws, and the whole call returns null. Names are also
                            // not trimmed.
                            dataTable.Columns.Add(cell.ToString());
                        }
                        //组装DataTable
                        for (int i = (sheet.FirstRowNum + 1); i <= sheet.LastRowNum; i++)
                        {
                            IRow row = sheet.GetRow(i);
                            DataRow dataRow = dataTable.NewRow();
                            // A missing row gives an empty DataRow.
                            if (row == null)
                            {
                                dataTable.Rows.Add(dataRow);
                                continue;
                            }

                            // As in the header, only the first cellCount columns are read. Every
                            // value, dates included, is stored as the cell's NPOI text.
                            for (int j = row.FirstCellNum; j < cellCount; j++)
                            {
                                if (row.GetCell(j) != null)
                                    dataRow[j] = row.GetCell(j).ToString();
                            }
                            dataTable.Rows.Add(dataRow);
                        }
                    }

                    return dataTable;
                }
            }
            catch (Exception ex)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                return null;
            }
        }

        /// <summary>
        /// 将DataSet数据集例如dataset转换为*.xlsx格式的Excel文件。
        /// 把dataset中个dataTable设定为一个sheet。
        /// </summary>
        /// <param name="ds">要被生成为excel文件的dataset</param>
        /// <param name="Path">生成的路径信息，例如：@"d:\company\试算\summaary.xlsx"</param>
        /// <returns></returns>
        public static string DataSetToExcel(System.Data.DataSet ds, string Path)
        {
            //要保存的路径信息
            string strFileInfo = string.Empty;
            FileStream fs = null;

            // The whole workbook is built in memory and written once at the end, so the file is
            // not touched until every table has been converted.
            XSSFWorkbook xssfworkbook = new XSSFWorkbook();

            //DataSet转换为*.xlsx格式则循环其中的DataTable并添加Sheet,生成到excel. 
            for (int t = 0; t < ds.Tables.Count; t++)
            {
                // One sheet is created per table, named by its TableName, in table order.
                XSSFSheet sheet = (XSSFSheet)xssfworkbook.CreateSheet(ds.Tables[t].TableName);

                XSSFCellStyle Datecellstyle = (XSSFCellStyle)xssfworkbook.CreateCellStyle();
                XSSFDataFormat format = (XSSFDataFormat)xssfworkbook.CreateDataFormat();
                Datecellstyle.DataFormat = format.GetFormat("yyyy-mm-dd");

                //默认每个表是有标题行
                int rowCount = 0;

                //创建列标题,动态的列标题需要注释掉这里
                //创建行标题
                if (rowCount == 0)
                {
                    // Row 0 holds the column names. Cell positions follow DataColumn.Ordinal, so
                    // sheet columns keep the table's column order.
                    XSSFRow row = (XSSFRow)sheet.CreateRow(rowCount);
                    foreach (System.Data.DataColumn colum in ds.Tables[t].Columns)
                    {
                        //创建列,指定列标题
                        XSSFCell cell = (XSSFCell)row.CreateCell(colum.Ordinal);
                        cell.SetCellValue(colum.ColumnName);
                    }
                    rowCount++;
                }

                //创建行
                foreach (System.Data.DataRow row in ds.Tables[t].Rows)
                {
                    // Data rows start at sheet row 1, so table row i lands on sheet row i + 1.
                    XSSFRow datarow = (XSSFRow)sheet.CreateRow(rowCount);
                    //创建列,指定列值
                    foreach (System.Data.DataColumn colum in ds.Tables[t].Columns)
                    {
                        XSSFCell cell = (XSSFCell)datarow.CreateCell(colum.Ordinal);
                        //字段设定类型处理
                        string strType = row[colum].GetType().FullName;
                        // The conversion is picked by the value's runtime type, not the column's
                        // DataType, so a DBNull value reports System.DBNull and becomes "".
                        // Because GetValue returns a string, every cell is written as text,
                        // numbers included.
                        cell.SetCellValue(GetValue(row[colum].ToString(), strType));

                    }
                    rowCount += 1;
                }
            }


            //写入到excel  
            using (fs = System.IO.File.Create(Path))
            {
                //向打开的这个xls文件中写入mySheet表并保存。  
                xssfworkbook.Write(fs);
                // Path is returned only after the workbook has been written and the stream closed
                // by the using block.
                strFileInfo = Path;
            }
            return strFileInfo;
        }

        /// <summary>  
        /// 根据DataColumn type转换为cellValue的值
        /// </summary>  
        /// <param name="cellValue">值</param>
        /// <param name="type">类型</param>
        /// <returns></returns>
        static private string GetValue(string cellValue, string type)
        {
            // Parses the text of a value back into the type named by type, then turns it into text
            // again. The text came from ToString and is parsed here with TryParse, both in the
            // current culture, so a value from a DataRow normally parses back unchanged.
            object objValue = string.Empty;
            switch (type)
            {
                case "System.String": //字符串类型   
                // Decimal shares the string branch, so its text is passed on without parsing.
                case "System.Decimal":
                    objValue = cellValue;
                    break;
                case "System.DateTime":
                    //类型   
                    DateTime dateV;
                    // A failed parse leaves DateTime.MinValue, which is then written as its text.
                    DateTime.TryParse(cellValue, out dateV);
                    objValue = dateV;
                    break;
                case "System.Boolean": //布尔型   
                    bool boolV = false;
                    // bool.TryParse accepts "True" or "False" in any letter case; anything else
                    // gives "False".
                    bool.TryParse(cellValue, out boolV);
                    objValue = boolV;
                    break;
                case "System.Int16": //整型   
                case "System.Int32":
                case "System.Int64":
                case "System.Byte":
                    long intV = 0;
                    // Every integer width parses as long: a Byte of 255 gives "255", and a failed
                    // parse gives "0".
                    long.TryParse(cellValue, out intV);
                    objValue = intV;
                    break;
                case "System.Double":
                    double doubV = 0;
                    // A failed parse gives "0". Decimal is written as its own text above, so it
                    // keeps all its digits.
                    double.TryParse(cellValue, out doubV);
                    objValue = doubV;
                    break;
                case "System.DBNull": //空值处理   
                    objValue = "";
                    break;
                default:
                    // Any other type, such as Single, an unsigned integer, Guid or Char, is written
                    // as its own text.
                    objValue = cellValue;
                    break;
            }
            // Every branch ends as a string here, so the caller always receives text.
            return objValue.ToString();
        }


    }
}
