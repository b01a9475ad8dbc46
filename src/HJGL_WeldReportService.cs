/*
 * Reads and writes weld daily report headers in HJGL_BO_WeldReportMain and builds the joint rows
 * shown in them from HJGL_PW_JointInfo records, which point at a report through DReportID. The
 * add, update and delete methods each submit on the context taken from Funs.DB. The three item
 * builders walk joints and call other services for isometric, welder, method and consumable
 * lookups to fill HJGL_SpRpWeldReportItem rows. GetWeldReportItem lists joints already in a
 * report, GetWeldReportAddItem turns a delimited string of joint and welder IDs into new rows, and
 * GetWeldReportItemFind lists joints of one isometric that can still be reported. A lookup that
 * finds nothing leaves the matching item fields unset rather than failing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;


namespace BLL
{
    public class HJGL_WeldReportService
    {
        /// <summary>
        /// 根据日报ID获取日报（焊接日报）对象
        /// </summary>
        /// <param name="dReportID"></param>
        /// <returns></returns>
        public static Model.HJGL_BO_WeldReportMain GetWeldReportByDReportID(string dReportID)
        {
            // Returns null when no header has this ID.
            return Funs.DB.HJGL_BO_WeldReportMain.FirstOrDefault(x => x.DReportID == dReportID);
        }

        /// <summary>
        /// 判断日报(焊接日报)编号是否存在
        /// </summary>        
        /// <param name="weldReportNo"></param>
        /// <param name="dReportID"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static bool IsExistDailyReportNO(string weldReportNo, string dReportID, string projectId)
        {
            // The DReportID inequality leaves the report being edited out of the check, so saving
            // a report under its own number is not flagged as a duplicate; the match is limited to
            // one project, so the same number may appear in another project.
            if (Funs.DB.HJGL_BO_WeldReportMain.FirstOrDefault(x => x.JOT_DailyReportNo == weldReportNo && x.ProjectId == projectId && x.DReportID != dReportID) != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据焊工和日期得到每天焊口的焊接日报
        /// </summary>
        /// <param name="welder">焊工</param>
        /// <param name="jot_WeldDate">当天日期</param>
        /// <returns></returns>
        public static string GetDailyReportByWelder(string welder, DateTime jot_WeldDate)
        {
            string dailyReportNo = string.Empty;
            // Joins joints to report headers so the weld date comes from the header; a joint
            // matches when its cell welder is the given welder and the header date equals
            // jot_WeldDate exactly, time part included.
            var data = from x in Funs.DB.HJGL_PW_JointInfo
                       join y in Funs.DB.HJGL_BO_WeldReportMain on x.DReportID equals y.DReportID
                       where x.DReportID != null && x.JOT_CellWelder == welder && y.JOT_WeldDate == jot_WeldDate
                       select x.DReportID;
            // Count and First each run the query; with several matches the one returned is
            // whichever comes first, as no ordering is applied, and with none the empty string is
            // kept.
            if (data.Count() > 0)
            {
                dailyReportNo = data.First();
            }
            // The value returned is a report ID (DReportID), not the report number.
            return dailyReportNo;
        }

        /// <summary>
        /// 增加日报信息
        /// </summary>
        /// <param name="weldReport"></param>
        public static void AddWeldReport(Model.HJGL_BO_WeldReportMain weldReport)
        {
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is filled field by field and inserted, so the caller's object itself
            // is not attached to the context.
            Model.HJGL_BO_WeldReportMain newweldReport = new Model.HJGL_BO_WeldReportMain();
            newweldReport.DReportID = weldReport.DReportID;
            newweldReport.ProjectId = weldReport.ProjectId;
            newweldReport.InstallationId = weldReport.InstallationId;
            newweldReport.BSU_ID = weldReport.BSU_ID;
            newweldReport.JOT_WeldDate = weldReport.JOT_WeldDate;
            newweldReport.JOT_DailyReportNo = weldReport.JOT_DailyReportNo;
            newweldReport.CHT_Tabler = weldReport.CHT_Tabler;
            newweldReport.CHT_TableDate = weldReport.CHT_TableDate;
            newweldReport.JOT_Remark = weldReport.JOT_Remark;
            // The insert is written only by SubmitChanges on the same db reference; a duplicate
            // key or other database error surfaces from that call.
            db.HJGL_BO_WeldReportMain.InsertOnSubmit(newweldReport);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改日报信息
        /// </summary>
        /// <param name="weldReport"></param>
        public static void UpdateWeldReport(Model.HJGL_BO_WeldReportMain weldReport)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no header has the ID, unlike the delete
            // method, which does nothing in that case.
            Model.HJGL_BO_WeldReportMain newweldReport = db.HJGL_BO_WeldReportMain.First(e => e.DReportID == weldReport.DReportID);
            // ProjectId and InstallationId are not copied, so an update keeps the values set when
            // the report was added.
            newweldReport.BSU_ID = weldReport.BSU_ID;
            newweldReport.JOT_WeldDate = weldReport.JOT_WeldDate;
            newweldReport.JOT_DailyReportNo = weldReport.JOT_DailyReportNo;
            newweldReport.CHT_Tabler = weldReport.CHT_Tabler;
            newweldReport.CHT_TableDate = weldReport.CHT_TableDate;
            newweldReport.JOT_Remark = weldReport.JOT_Remark;
            // The entity was loaded through db, so SubmitChanges on that same reference writes the
            // changed fields.
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据日报ID删除日报
        /// </summary>
        /// <param name="dReportID"></param>
        public static void DeleteWeldReportByDReportID(string dReportID)
        {
            Model.SGGLDB db = Funs.DB;
            // A missing ID is not an error: nothing is deleted and no submit happens. Joints whose
            // DReportID points at this report are not changed here.
            Model.HJGL_BO_WeldReportMain weldReport = db.HJGL_BO_WeldReportMain.FirstOrDefault(e => e.DReportID == dReportID);
            if (weldReport != null)
            {
                db.HJGL_BO_WeldReportMain.DeleteOnSubmit(weldReport);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据施工单位ID查询日报记录数
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static int GetWeldReportByUnitId(string unitId)
        {
            // Counts headers whose BSU_ID matches; a result above zero means at least one report
            // refers to the unit.
            var dailyReports = from x in Funs.DB.HJGL_BO_WeldReportMain
                               where x.BSU_ID == unitId
                               select x;
            // ToList loads the matching rows into memory and counts them there, so the cost grows
            // with the number of reports for the unit.
            return dailyReports.ToList().Count();
        }

        /// <summary>
        /// 根据单位工程ID查询日报记录数
        /// </summary>
        /// <param name="installationId"></param>
        /// <returns></returns>
        public static int GetWeldReportByInstallationId(string installationId)
        {
            // Same counting as GetWeldReportByUnitId, keyed on InstallationId instead of BSU_ID.
            var dailyReports = from x in Funs.DB.HJGL_BO_WeldReportMain
                               where x.InstallationId == installationId
                               select x;
            return dailyReports.ToList().Count();
        }

        /// <summary>
        /// 根据日报Id查询关联的焊口信息集合；
        /// 用于显示焊接日报的焊口信息；
        /// displayAndPrint.aspx
        /// </summary>
        /// <param name="dreportID"></param>
        /// <returns></returns>
        public static List<Model.HJGL_SpRpWeldReportItem> GetWeldReportItem(string dreportID)
        {
            // An empty list, never null, is returned when the report has no joints.
            List<Model.HJGL_SpRpWeldReportItem> items = new List<Model.HJGL_SpRpWeldReportItem>();

            // Joints are tied to a report only by their DReportID, so this selects every joint
            // currently assigned to dreportID.
            var joints = from x in Funs.DB.HJGL_PW_JointInfo
                         where x.DReportID == dreportID
                         select x;

            // The Count check and the foreach each run the joint query against the database.
            if (joints.Count() > 0)
            {
                foreach (var joint in joints)
                {
                    Model.HJGL_SpRpWeldReportItem newItem = new Model.HJGL_SpRpWeldReportItem();
                    newItem.JOT_ID = joint.JOT_ID;
                    newItem.JOT_JointNo = joint.JOT_JointNo;
                    // ISO_ID is passed without a null check; when no isometric is found, ISO_IsoNo
                    // and ISO_Id stay unset.
                    var iso = HJGL_PW_IsoInfoService.GetIsoInfoByIsoInfoId(joint.ISO_ID);
                    if (iso != null)
                    {
                        newItem.ISO_IsoNo = iso.ISO_IsoNo;
                        newItem.ISO_Id = iso.ISO_ID;    // 绑定ISO单线图下拉框后，ISO_Id无法显示（onrowdataBound时确定）需手动赋值）
                    }

                    // Cell and floor welders are both looked up by the welder ID stored on the
                    // joint, and the item gets the welder code plus the found welder's own WED_ID.
                    var welderCell = HJGL_PersonManageService.GetWelderByWenId(joint.JOT_CellWelder);
                    if (welderCell != null)
                    {
                        newItem.JOT_CellWelderCode = welderCell.WED_Code;
                        newItem.JOT_CellWelderID = welderCell.WED_ID;
                    }
                    var welderFloor = HJGL_PersonManageService.GetWelderByWenId(joint.JOT_FloorWelder);
                    if (welderFloor != null)
                    {
                        newItem.JOT_FloorWelderCode = welderFloor.WED_Code;
                        newItem.JOT_FloorWelderID = welderFloor.WED_ID;
                    }
                    // Only WLO_Code "F" gives the field-install label and ID "F"; any other value,
                    // null included, is shown with the prefabrication label and ID "S".
                    if (joint.WLO_Code == "F")
                    {
                        newItem.WLO_CodeName = "现场安装";
                        newItem.WLO_CodeID = "F";
                    }
                    else
                    {
                        newItem.WLO_CodeName = "预制";
                        newItem.WLO_CodeID = "S";
                    }
                    newItem.JOT_JointAttribute = joint.JOT_JointAttribute;
                    if (joint.JOT_JointAttribute == "固定")
                    {
                        newItem.JOT_Location = "5G";
                    }
                    else
                    {
                        newItem.JOT_Location = "1G";
                    }
                    newItem.JOT_Location = joint.JOT_Location;
                    newItem.JOT_Size = joint.JOT_Size;
                    newItem.JOT_DoneDin = joint.JOT_DoneDin;
                    newItem.JOT_Dia = joint.JOT_Dia;
                    newItem.JOT_Sch = joint.JOT_Sch;

                    // Method and consumable lookups run only when the joint holds an ID, and each
                    // stores both the record ID and a display value (name or material code).
                    if (!string.IsNullOrEmpty(joint.WME_ID))
                    {
                        var weldMethod = HJGL_WeldingMethodService.GetWeldMethodByWMEID(joint.WME_ID);
                        if (weldMethod != null)
                        {
                            newItem.WME_ID = weldMethod.WME_ID;
                            newItem.WME_Name = weldMethod.WME_Name;
                        }
                    }

                    // Weld material and wire both come from the consumables service; the item
                    // keeps WMT_ID in the ID field and WMT_MatCode in the code field.
                    if (!string.IsNullOrEmpty(joint.JOT_WeldMat))
                    {
                        var weldMat = HJGL_ConsumablesService.getConsumablesByConsumablesId(joint.JOT_WeldMat);
                        if (weldMat != null)
                        {
                            newItem.JOT_WeldMat = weldMat.WMT_ID;
                            newItem.WeldMatCode = weldMat.WMT_MatCode;
                        }
                    }

                    if (!string.IsNullOrEmpty(joint.JOT_WeldSilk))
                    {
                        var weldSilk = HJGL_ConsumablesService.getConsumablesByConsumablesId(joint.JOT_WeldSilk);
                        if (weldSilk != null)
                        {
                            newItem.JOT_WeldSilk = weldSilk.WMT_ID;
                            newItem.WeldSilkCode = weldSilk.WMT_MatCode;
                        }
                    }
                    items.Add(newItem);
                }
            }
            return items;
        }

        /// <summary>
        /// 获取要新增的焊接日报的焊口【预转焊暂未处理】
        /// </summary>
        /// <param name="hdItemsString"></param>
        /// <returns></returns>
        public static List<Model.HJGL_SpRpWeldReportItem> GetWeldReportAddItem(string hdItemsString)
        {
            List<Model.HJGL_SpRpWeldReportItem> newItems = new List<Model.HJGL_SpRpWeldReportItem>();
            // A null or empty hdItemsString returns an empty list.
            if (!string.IsNullOrEmpty(hdItemsString))
            {
                // Entries are separated by '#', and each entry holds pipe-separated values: joint
                // ID, cell welder ID, floor welder ID. For "J1|W1|W2#J2|W3|W4" two entries are
                // read: J1 with welders W1 and W2, then J2 with W3 and W4.
                List<string> items = BLL.Funs.GetStrListByStr(hdItemsString, '#'); //数组以分隔符分开
                if (items.Count() > 0)
                {
                    foreach (var item in items)
                    {
                        // values[1] and values[2] are read without a length check, so an entry
                        // with fewer than three parts throws IndexOutOfRangeException once its
                        // joint is found.
                        string[] values = item.Split('|'); //items中真正数组
                        Model.HJGL_PW_JointInfo joint = HJGL_PW_JointInfoService.GetJointInfoByJotID(values[0]);
                        // An entry whose joint ID matches no joint is skipped and adds no row.
                        if (joint != null)
                        {
                            Model.HJGL_SpRpWeldReportItem newItem = new Model.HJGL_SpRpWeldReportItem();
                            newItem.JOT_ID = joint.JOT_ID;
                            newItem.JOT_JointNo = joint.JOT_JointNo;
                            var iso = HJGL_PW_IsoInfoService.GetIsoInfoByIsoInfoId(joint.ISO_ID);
                            if (iso != null)
                            {
                                newItem.ISO_IsoNo = iso.ISO_IsoNo;
                                newItem.ISO_Id = iso.ISO_ID;    // 绑定ISO单线图下拉框后，ISO_Id无法显示（onrowdataBound时确定）需手动赋值）
                            }
                            // Welders come from the string, not from the joint record, so the
                            // welders picked for the new report apply even before the joint stores
                            // them; the ID kept is the one from the string, set only when the
                            // lookup finds a welder.
                            var welderJotCell = HJGL_PersonManageService.GetWelderByWenId(values[1]);
                            if (welderJotCell != null)
                            {
                                newItem.JOT_CellWelderCode = welderJotCell.WED_Code;
                                newItem.JOT_CellWelderID = values[1];
                            }
                            var welderJotFloor = HJGL_PersonManageService.GetWelderByWenId(values[2]);
                            if (welderJotFloor != null)
                            {
                                newItem.JOT_FloorWelderCode = welderJotFloor.WED_Code;
                                newItem.JOT_FloorWelderID = values[2];
                            }
                            if (joint.WLO_Code == "F")
                            {
                                newItem.WLO_CodeName = "现场安装";
                                newItem.WLO_CodeID = "F";
                            }
                            else
                            {
                                newItem.WLO_CodeName = "预制";
                                newItem.WLO_CodeID = "S";
                            }
                            newItem.JOT_JointAttribute = joint.JOT_JointAttribute;

                            // The location code depends on two inputs: the joint attribute ("固定"
                            // gives a code starting with 5, anything else one starting with 1) and
                            // the joint type group ("2" or "3" gives the F suffix, otherwise G). A
                            // "固定" joint with group "3" gets "5F"; a joint with any other
                            // attribute and no joint type found gets "1G".
                            var jointType = HJGL_WeldService.GetJointTypeByID(joint.JOTY_ID);
                            if (joint.JOT_JointAttribute == "固定")
                            {
                                if (jointType != null)
                                {
                                    if (jointType.JOTY_Group == "2" || jointType.JOTY_Group == "3")
                                    {
                                        newItem.JOT_Location = "5F";//加焊
                                    }
                                    else
                                    {
                                        newItem.JOT_Location = "5G";
                                    }
                                }
                                else
                                {
                                    newItem.JOT_Location = "5G";
                                }
                            }
                            else
                            {
                                if (jointType != null)
                                {
                                    if (jointType.JOTY_Group == "2" || jointType.JOTY_Group == "3")
                                    {
                                        newItem.JOT_Location = "1F";//加焊
                                    }
                                    else
                                    {
                                        newItem.JOT_Location = "1G";
                                    }
                                }
                                else
                                {
                                    newItem.JOT_Location = "1G";
                                }
                            }

                            newItem.JOT_Size = joint.JOT_Size;
                            newItem.JOT_DoneDin = joint.JOT_Size;
                            newItem.JOT_Dia = joint.JOT_Dia;
                            newItem.JOT_Sch = joint.JOT_Sch;

                            if (!string.IsNullOrEmpty(joint.WME_ID))
                            {
                                var weldMethod = HJGL_WeldingMethodService.GetWeldMethodByWMEID(joint.WME_ID);
                                if (weldMethod != null)
                                {
                                    newItem.WME_ID = weldMethod.WME_ID;
                                    newItem.WME_Name = weldMethod.WME_Name;
                                }
                            }

                            if (!string.IsNullOrEmpty(joint.JOT_WeldMat))
                            {
                                var weldMat = HJGL_ConsumablesService.getConsumablesByConsumablesId(joint.JOT_WeldMat);
                                if (weldMat != null)
                                {
                                    newItem.JOT_WeldMat = weldMat.WMT_ID;
                                    newItem.WeldMatCode = weldMat.WMT_MatCode;
                                }
                            }

                            if (!string.IsNullOrEmpty(joint.JOT_WeldSilk))
                            {
                                var weldSilk = HJGL_ConsumablesService.getConsumablesByConsumablesId(joint.JOT_WeldSilk);
                                if (weldSilk != null)
                                {
                                    newItem.JOT_WeldSilk = weldSilk.WMT_ID;
                                    newItem.WeldSilkCode = weldSilk.WMT_MatCode;
                                }
                            }
                            // Rows keep the order of the entries in hdItemsString.
                            newItems.Add(newItem);
                        }
                    }
                }
            }
            return newItems;
        }


        /// <summary>
        /// 根据焊接日报Id（可为空）、单线图Id查询符合条件 且  未填日报的焊口信息集合；
        /// 用于查找符合条件的焊口信息（用于调遣中间件中）；
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="DReportID"></param>
        /// <param name="iso_id"></param>
        /// <returns></returns>
        public static List<Model.HJGL_SpRpWeldReportItem> GetWeldReportItemFind( string projectId,string DReportID, string iso_id)
        {
            List<Model.HJGL_SpRpWeldReportItem> items = new List<Model.HJGL_SpRpWeldReportItem>();

            // A joint qualifies only when InstallationId, JOTY_ID, NDTR_ID and IsSpecial are set
            // on it and ISC_ID, SER_ID, STE_ID and ISO_Executive are set on its isometric; the
            // DReportID condition keeps joints not yet in any report plus those already in the
            // given report, so a report being edited still lists its own joints.
            var joints = from x in Funs.DB.HJGL_PW_JointInfo
                         join y in Funs.DB.HJGL_PW_IsoInfo
                         on x.ISO_ID equals y.ISO_ID
                         where x.InstallationId != null && x.JOTY_ID != null && x.NDTR_ID != null
                         && x.IsSpecial != null && y.ISC_ID != null && y.SER_ID != null && y.STE_ID != null && y.ISO_Executive != null
                         && x.ProjectId == projectId && x.ISO_ID == iso_id
                         && (x.DReportID == null || x.DReportID == DReportID)
                         select x;


            // 查询已存在预焊日报中该单线图的焊口
            var existReportds = from x in Funs.DB.HJGL_BO_PreWeldReportMain
                                join y in Funs.DB.HJGL_PW_JointInfo on x.JOT_ID equals y.JOT_ID
                                where x.ProjectId == projectId && y.ISO_ID == iso_id
                                select x.JOT_ID;

            // The joint query runs once for Count and again for the foreach.
            if (joints.Count() > 0)
            {
                foreach (var joint in joints)
                {
                    // existReportds stays a deferred query, so Contains is checked against the
                    // database for each joint; joints already in a pre-weld report for this
                    // project and isometric are left out.
                    if (!existReportds.Contains(joint.JOT_ID))
                    {
                        Model.HJGL_SpRpWeldReportItem newItem = new Model.HJGL_SpRpWeldReportItem();
                        newItem.JOT_ID = joint.JOT_ID;
                        newItem.JOT_JointNo = joint.JOT_JointNo;
                        newItem.JOT_JointAttribute = joint.JOT_JointAttribute;

                        // Unlike the other builders, this row carries installation, steel and
                        // process fields but no welder or location data.
                        var installation = Project_InstallationService.GetInstallationByInstallationId(joint.InstallationId);
                        if (installation != null)
                        {
                            newItem.InstallationName = installation.InstallationName;
                            newItem.InstallationId = installation.InstallationId;
                        }

                        if (!string.IsNullOrEmpty(joint.STE_ID))
                        {
                            var steel = HJGL_MaterialService.GetSteelBySteID(joint.STE_ID);
                            if (steel != null)
                            {
                                newItem.STE_Code = steel.STE_Code;
                                newItem.STE_ID = steel.STE_ID;
                            }
                        }
                        newItem.JOT_Dia = joint.JOT_Dia;
                        newItem.JOT_Sch = joint.JOT_Sch;
                        if (!string.IsNullOrEmpty(joint.JOT_WeldMat))
                        {
                            var weldMat = HJGL_ConsumablesService.getConsumablesByConsumablesId(joint.JOT_WeldMat);
                            if (weldMat != null)
                            {
                                // Here JOT_WeldMat and JOT_WeldSilk receive the consumable's
                                // material code rather than its WMT_ID, so rows from this method
                                // hold codes where the other builders hold IDs.
                                newItem.JOT_WeldMat = weldMat.WMT_MatCode;
                            }
                        }

                        if (!string.IsNullOrEmpty(joint.JOT_WeldSilk))
                        {
                            var weldSilk = HJGL_ConsumablesService.getConsumablesByConsumablesId(joint.JOT_WeldSilk);
                            if (weldSilk != null)
                            {
                                newItem.JOT_WeldSilk = weldSilk.WMT_MatCode;
                            }
                        }

                        if (!string.IsNullOrEmpty(joint.WME_ID))
                        {
                            var weldMethod = HJGL_WeldingMethodService.GetWeldMethodByWMEID(joint.WME_ID);
                            if (weldMethod != null)
                            {
                                newItem.WME_Name = weldMethod.WME_Name;
                            }
                        }

                        // IS_Proess and ProessTypes are copied from the joint as they are, with no
                        // lookup.
                        newItem.IS_Proess = joint.IS_Proess;
                        newItem.ProessTypes = joint.ProessTypes;
                        items.Add(newItem);
                    }
                }
            }
            // Returns an empty list when no joint qualifies or all qualifying joints are already
            // in a pre-weld report.
            return items;
        }


    }
}
