/*
 * Reads and writes hardness-test report headers (HJGL_CH_HardTestReport) and their per-joint item
 * rows (HJGL_CH_HardTestReportItem), and looks up items through the
 * HJGL_View_CH_HardTestReportItem view, all through the DataContext returned by Funs.DB. Each
 * write method fetches or builds an entity, changes it and calls SubmitChanges straight away, so
 * every call is its own save. GetHardTestReportCodeByISO_ID only works out the next report code,
 * and the caller stores it with AddCH_HardTestReport. The item deletions by report, and by trust
 * and joint, first pass null to HJGL_PW_JointInfoService.WriteBackHardTrustDate for each joint and
 * then remove the rows.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 热处理硬度检测委托单/报告单
    /// </summary>
    public class HJGL_CH_HardTestReportService
    {
        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="hardTestReportId"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HardTestReport GetCH_HardTestReportByID(string hardTestReportId)
        {
            // Returns null when no header has this id, so callers must check before using the
            // result.
            return Funs.DB.HJGL_CH_HardTestReport.FirstOrDefault(e => e.HardTestReportId == hardTestReportId);
        }

        /// <summary>
        /// 根据id获取实体 单条记录
        /// </summary>
        /// <param name="hardTestReportItemId"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HardTestReportItem GetCH_HardTestReportItemByID(string hardTestReportItemId) 
        {
            return Funs.DB.HJGL_CH_HardTestReportItem.FirstOrDefault(e => e.HardTestReportItemId == hardTestReportItemId);
        }

        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="hardTestReportItemId"></param>
        /// <returns></returns>
        public static Model.HJGL_View_CH_HardTestReportItem GetViewHardTestReportItemByID(string hardTestReportItemId)
        {
            // Reads the view rather than the table, matching on the item id; null when no row
            // matches.
            return Funs.DB.HJGL_View_CH_HardTestReportItem.FirstOrDefault(e => e.HardTestReportItemId == hardTestReportItemId);
        }

        /// <summary>
        /// 根据iso_Id获热处理硬度检测委托编号
        /// </summary>
        /// <param name="iso_Id"></param>
        /// <returns></returns>
        public static string GetHardTestReportCodeByISO_ID(string iso_Id,DateTime date)
        {
            string hardTestReportCode = string.Empty;
            // If the ISO already has a report, the new code is a continuation of the report with
            // the greatest HotHardCode (descending, as the database sorts that column). If it has
            // none, the code comes from the dated sequence in the else branch.
            var hardTestReport = (from x in Funs.DB.HJGL_CH_HardTestReport where x.ISO_ID == iso_Id orderby x.HotHardCode descending select x).FirstOrDefault();
            if (hardTestReport != null)
            {
                if (!hardTestReport.HardTestReportCode.Contains("续表"))
                {
                    // First continuation: the base code gains 续表1, so C<yyyyMMdd>-3 becomes
                    // C<yyyyMMdd>-3续表1.
                    hardTestReportCode = hardTestReport.HardTestReportCode + "续表1";
                }
                else
                {
                    // The text after the first 表 is parsed with Funs.GetNewIntOrZero and increased
                    // by one, and the prefix up to and including 表 is kept, so …-3续表1 becomes
                    // …-3续表2.
                    string code = (Funs.GetNewIntOrZero(hardTestReport.HardTestReportCode.Substring(hardTestReport.HardTestReportCode.IndexOf("表")+1)) + 1).ToString();
                    hardTestReportCode = hardTestReport.HardTestReportCode.Substring(0, hardTestReport.HardTestReportCode.IndexOf("表") + 1) + code;
                }

            }
            else
            {
                // This check goes by TestDate, while the list below goes by codes that contain the
                // date text. If that day's reports carry no code with the date text, the list is
                // empty and the code also restarts at -1.
                if (Funs.DB.HJGL_CH_HardTestReport.Where(x=>x.TestDate.Value.Date==date.Date).OrderBy(x=>x.TestDate).ToList().Count==0)
                {
                    // First report of the day: C, the date as yyyyMMdd, then -1.
                    hardTestReportCode = "C" + string.Format("{0:yyyyMMdd}", date) + "-1";
                }
                else
                {
                    // Continuation sheets are left out so only main codes of that date feed the
                    // sequence; the highest number wins.
                    var hardTestReportlist = Funs.DB.HJGL_CH_HardTestReport.Where(x => x.HardTestReportCode.Contains(string.Format("{0:yyyyMMdd}",date)) &&!x.HardTestReportCode.Contains("续表")).OrderByDescending(x=>x.TestDate).ToList();
                    if (hardTestReportlist.Count==0)
                    {
                        hardTestReportCode = "C" + string.Format("{0:yyyyMMdd}", date) + "-1";
                    }
                    else
                    {
                        // The list is already in memory, so the number after the first - is
                        // compared as an integer. With -9 and -10 present, -10 is picked and the
                        // new code ends in -11, where a text sort would have picked -9.
                        string str = hardTestReportlist.OrderByDescending(x => Funs.GetNewIntOrZero(x.HardTestReportCode.Substring(x.HardTestReportCode.IndexOf("-") + 1))).First().HardTestReportCode;
                        if (str.Contains("续表"))
                        {
                            str = str.Substring(0, str.IndexOf("续"));
                        }
                        // Keeps the prefix up to and including the first - and adds one to the
                        // number after it.
                        string code = (Funs.GetNewIntOrZero(str.Substring(str.IndexOf("-") + 1)) + 1).ToString();
                        hardTestReportCode = str.Substring(0, str.IndexOf("-") + 1) + code;
                    }

                }
            }
            return hardTestReportCode;
        }


        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="hardTestReportId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_View_CH_HardTestReportItem> GetView_CH_HardTestReportItemByCH_HardTestReportID(string hardTestReportId)
        {
            // All item rows of one report, read from the view; an empty list when the report has
            // none.
            return Funs.DB.HJGL_View_CH_HardTestReportItem.Where(x => x.HardTestReportId == hardTestReportId).ToList();
        }

        /// <summary>
        /// 通过工单id 、热处理委托Id来获取记录
        /// </summary>
        /// <param name="jot_id"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HardTestReportItem GetHardTestReportItemByJotIDAndHotProessTrustId(string jot_id,string hotProessTrustId)
        {
            // Matches an item by both its joint and the heat-treatment trust it belongs to;
            // returns the first match or null.
            return Funs.DB.HJGL_CH_HardTestReportItem.FirstOrDefault(e => e.JOT_ID == jot_id && e.HotProessTrustId == hotProessTrustId);
        }

        /// <summary>
        /// 根据工单id获取
        /// </summary>
        /// <param name="jot_id"></param>
        /// <returns></returns>
        public static List<Model.HJGL_CH_HardTestReportItem> GetCH_HardTestReportItemByJOT_ID(string jot_id)
        {
            return Funs.DB.HJGL_CH_HardTestReportItem.Where(x => x.JOT_ID == jot_id).ToList();
        }

        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="hardTestReportId"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HardTestReportItem GetCH_HardTestReportItemByJOT_IDAndJotId(string hardTestReportId, string jot_id)
        {
            return Funs.DB.HJGL_CH_HardTestReportItem.FirstOrDefault(x => x.HardTestReportId == hardTestReportId && x.JOT_ID ==jot_id);
        }

        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="hardTestReportId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_CH_HardTestReportItem> GetCH_HardTestReportItemByHotProessTrustID(string hardTestReportId)
        {
            // Matches on HardTestReportId, so it returns the same rows that
            // DeleteCH_HardTestReportItemByCH_HardTestReportID removes for that id.
            return Funs.DB.HJGL_CH_HardTestReportItem.Where(x => x.HardTestReportId == hardTestReportId).ToList();
        }




        /// <summary>
        /// 根据id获取实体
        /// </summary>
        /// <param name="jot_id"></param>
        /// <returns></returns>
        public static Model.HJGL_View_CH_HardTestReportItem GetView_CH_HardTestReportItemByJotID(string jot_id,string projectId)
        {
            // Filters by project as well as joint, so a row with the same JOT_ID under another
            // project is not returned.
            return Funs.DB.HJGL_View_CH_HardTestReportItem.FirstOrDefault(e => e.JOT_ID == jot_id&&e.ProjectId==projectId);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="cH_Trust"></param>
        public static void AddCH_HardTestReport(Model.HJGL_CH_HardTestReport cH_Trust)
        {
            Model.SGGLDB db = Funs.DB;
            // A new entity is filled from the argument, so only the fields listed are inserted.
            // HardTestReportId comes from the caller and is not generated here. The print flags,
            // print dates, TrustName, ReportName and ExecStandard stay unset until
            // UpdateCH_HardTestReport writes them.
            Model.HJGL_CH_HardTestReport newData = new Model.HJGL_CH_HardTestReport();
            newData.HardTestReportId = cH_Trust.HardTestReportId;
            newData.HardTestReportCode = cH_Trust.HardTestReportCode;
            newData.ProjectId = cH_Trust.ProjectId;
            newData.ISO_ID = cH_Trust.ISO_ID;
            newData.TrustUnitId = cH_Trust.TrustUnitId;
            newData.TestDate = cH_Trust.TestDate;
            newData.InstrumentType = cH_Trust.InstrumentType;
            newData.EquipmentId = cH_Trust.EquipmentId;
            newData.TestStandard = cH_Trust.TestStandard;
            newData.AuditMan = cH_Trust.AuditMan;
            newData.TestMan = cH_Trust.TestMan;
            newData.HotHardCode = cH_Trust.HotHardCode;
            newData.ContractUnit = cH_Trust.ContractUnit;
            newData.HotProessState = cH_Trust.HotProessState;
            newData.SurfaceAppearance = cH_Trust.SurfaceAppearance;
            newData.TestMethod = cH_Trust.TestMethod;
            newData.MaterialStandard = cH_Trust.MaterialStandard;
            newData.TestRate = cH_Trust.TestRate;
            newData.TestCount = cH_Trust.TestCount;
            newData.STE_ID = cH_Trust.STE_ID;
            newData.FileType = cH_Trust.FileType;
            db.HJGL_CH_HardTestReport.InsertOnSubmit(newData);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="cH_Trust"></param>
        public static void UpdateCH_HardTestReport(Model.HJGL_CH_HardTestReport cH_Trust)
        {
            Model.SGGLDB db = Funs.DB;
            // If no row has this id, nothing is written and no error is raised.
            // HardTestReportCode, ProjectId, TestDate and FileType are not copied, so they keep
            // the values set at insert.
            var trustItem = db.HJGL_CH_HardTestReport.FirstOrDefault(e => e.HardTestReportId == cH_Trust.HardTestReportId);
            {
                if (trustItem != null)
                {
                    trustItem.ISO_ID = cH_Trust.ISO_ID;
                    trustItem.TrustUnitId = cH_Trust.TrustUnitId;
                    trustItem.InstrumentType = cH_Trust.InstrumentType;
                    trustItem.EquipmentId = cH_Trust.EquipmentId;
                    trustItem.TestStandard = cH_Trust.TestStandard;
                    trustItem.AuditMan = cH_Trust.AuditMan;
                    trustItem.TestMan = cH_Trust.TestMan;
                    trustItem.IsPrintTrust = cH_Trust.IsPrintTrust;
                    trustItem.IsPrintReport = cH_Trust.IsPrintReport;
                    trustItem.PrintTrustDate = cH_Trust.PrintTrustDate;
                    trustItem.PrintReportDate = cH_Trust.PrintReportDate;
                    trustItem.HotHardCode = cH_Trust.HotHardCode;
                    trustItem.ContractUnit = cH_Trust.ContractUnit;
                    trustItem.HotProessState = cH_Trust.HotProessState;
                    trustItem.SurfaceAppearance = cH_Trust.SurfaceAppearance;
                    trustItem.TestMethod = cH_Trust.TestMethod;
                    trustItem.MaterialStandard = cH_Trust.MaterialStandard;
                    trustItem.TestRate = cH_Trust.TestRate;
                    trustItem.TestCount = cH_Trust.TestCount;
                    trustItem.STE_ID = cH_Trust.STE_ID;
                    trustItem.TrustName = cH_Trust.TrustName;
                    trustItem.ReportName = cH_Trust.ReportName;
                    trustItem.ExecStandard = cH_Trust.ExecStandard;

                    db.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// 根据id删除
        /// </summary>
        /// <param name="hardTestReportId"></param>
        public static void DeleteCH_HardTestReportByCH_HardTestReportID(string hardTestReportId)
        {
            Model.SGGLDB db = Funs.DB;
            // Deletes only the header. Its item rows are removed by
            // DeleteCH_HardTestReportItemByCH_HardTestReportID, which this method does not call.
            var trust = db.HJGL_CH_HardTestReport.FirstOrDefault(e => e.HardTestReportId == hardTestReportId);
            if (trust != null)
            {
                db.HJGL_CH_HardTestReport.DeleteOnSubmit(trust);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据id删除
        /// </summary>
        /// <param name="hardTestReportItemId"></param>
        public static void DeleteCH_HardTestReportItem(string hardTestReportItemId)
        {
            Model.SGGLDB db = Funs.DB;
            // Unlike the two bulk item deletions below, this one does not write anything back to
            // the joint.
            var trustItem = db.HJGL_CH_HardTestReportItem.FirstOrDefault(e => e.HardTestReportItemId == hardTestReportItemId);
            if (trustItem != null)
            {
                db.HJGL_CH_HardTestReportItem.DeleteOnSubmit(trustItem);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据CH_HardTestReportID删除
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        public static void DeleteCH_HardTestReportItemByCH_HardTestReportID(string hotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            // Rows are matched on HardTestReportId, which is the value the hotProessTrustId
            // parameter carries here.
            var trustItems = db.HJGL_CH_HardTestReportItem.Where(x => x.HardTestReportId == hotProessTrustId);
            if (trustItems != null)
            {
                foreach (var item in trustItems)
                {
                    // Each item's joint has null written back as its hardness trust date before
                    // any row is deleted.
                    BLL.HJGL_PW_JointInfoService.WriteBackHardTrustDate(item.JOT_ID, null);
                }
                // The same query object is handed over again, so the rows deleted are those that
                // match when it runs for the delete.
                db.HJGL_CH_HardTestReportItem.DeleteAllOnSubmit(trustItems);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据HotProessTrustId、JotID删除
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        public static void DeleteCH_HardTestReportItemByHotProessTrustId(string hotProessTrustId, string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Narrower than the report-wide deletion: only rows of one trust and one joint, with
            // the same write-back for each row.
            var trustItems = db.HJGL_CH_HardTestReportItem.Where(x => x.HotProessTrustId == hotProessTrustId && x.JOT_ID == jot_id);
            if (trustItems != null)
            {
                 foreach (var item in trustItems)
                {
                    BLL.HJGL_PW_JointInfoService.WriteBackHardTrustDate(item.JOT_ID, null);
                }
               db.HJGL_CH_HardTestReportItem.DeleteAllOnSubmit(trustItems);
               db.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="trustItem"></param>
        public static void AddCH_HardTestReportItem(Model.HJGL_CH_HardTestReportItem trustItem)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies the listed fields into a new row. NewFlag is not copied here and is set only
            // by UpdateCH_HardTestReportItem.
            Model.HJGL_CH_HardTestReportItem newData = new Model.HJGL_CH_HardTestReportItem();
            newData.HardTestReportItemId = trustItem.HardTestReportItemId;
            newData.HardTestReportId = trustItem.HardTestReportId;
            newData.JOT_ID = trustItem.JOT_ID;
            newData.TestPart = trustItem.TestPart;
            newData.HardNessValue = trustItem.HardNessValue;
            newData.Remark = trustItem.Remark;
            newData.SortIndex = trustItem.SortIndex;
            newData.HotProessTrustId = trustItem.HotProessTrustId;
            newData.Flag = trustItem.Flag;
            newData.IsShow = trustItem.IsShow;
            newData.CheckDate = trustItem.CheckDate;
            db.HJGL_CH_HardTestReportItem.InsertOnSubmit(newData);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="trustItem"></param>
        public static void UpdateCH_HardTestReportItem(Model.HJGL_CH_HardTestReportItem trustItem)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the report link, hardness value, remark, Flag, NewFlag and CheckDate change.
            // JOT_ID, TestPart, SortIndex, IsShow and HotProessTrustId keep their inserted values,
            // and an unknown id writes nothing.
            var newData = db.HJGL_CH_HardTestReportItem.FirstOrDefault(e => e.HardTestReportItemId == trustItem.HardTestReportItemId);
            {
                if (newData != null)
                {
                    newData.HardTestReportId = trustItem.HardTestReportId;
                    newData.HardNessValue = trustItem.HardNessValue;
                    newData.Remark = trustItem.Remark;
                    newData.Flag = trustItem.Flag;
                    newData.NewFlag = trustItem.NewFlag;
                    newData.CheckDate = trustItem.CheckDate;
                    db.SubmitChanges();
                }
            }
        }
    }
}
