/*
 * Serves read-only lookup lists for an API. Each public static method opens its own SGGLDB context
 * and runs one main query. It copies every entity row into a flat item object and puts the
 * resulting list in the data of a fresh ResponeData. Nothing is shared between calls and no call
 * order is required. The context lives only inside each method's using block, so every query is
 * materialized with ToList before the block ends. Only baseProjectList adds logic beyond copying,
 * marking projects that still hold unprinted records of a chosen kind.
 */
using Model;
using Model.APIItem;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL.API
{
    public class APIBaseServices
    {
        /// <summary>
        /// Builds the project list for an id that may belong to either a system user or a welder.
        /// When trustType is "1", "2" or "3", it selects which kind of unprinted record turns a
        /// project's IsRed flag on.
        /// </summary>
        public static ResponeData baseProjectList(string userId, string trustType)
        {
            ResponeData responeData = new ResponeData();
          
            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {

                // The same userId is matched against both membership tables, so its projects are
                // collected whichever kind of account the id comes from. An id present in both
                // tables contributes both sets.
                List<string> projectids = new List<string>();
                List<string> projectuser = db.Project_User.Where(x => x.UserId == userId).Select(x => x.ProjectId).ToList();
                projectids.AddRange(projectuser);

                List<string> projectwelder = db.Project_Welder.Where(x => x.WED_ID == userId).Select(x => x.ProjectId).ToList();
                projectids.AddRange(projectwelder);

                // Contains filters Base_Project rows, so a project id that appears twice in
                // projectids still yields that project once. An empty projectids list gives an
                // empty result.
                List<Model.Base_Project> list = db.Base_Project.Where(x => projectids.Contains(x.ProjectId)).ToList();
                List<BaseProjectItem> listItem = new List<BaseProjectItem>();
                // No OrderBy is applied, so the list comes back in whatever order the query
                // returns the rows.
                foreach (var item in list)
                {
                    BaseProjectItem newItem = new BaseProjectItem();
                    newItem.ProjectId = item.ProjectId;
                    newItem.ProjectCode = item.ProjectCode;
                    newItem.ProjectName = item.ProjectName;
                    newItem.ShortName = item.ShortName;
                    newItem.StartDate = item.StartDate;
                    newItem.EndDate = item.EndDate;
                    newItem.ProjectPrincipal = item.ProjectPrincipal;
                    newItem.ProjectManager = item.ProjectManager;
                    newItem.TechnicalPrincipal = item.TechnicalPrincipal;
                    newItem.SecurePrincipal = item.SecurePrincipal;
                    newItem.Remark = item.Remark;
                    newItem.WatchUnit = item.WatchUnit;
                    newItem.SubUnit = item.SubUnit;
                    newItem.IsClosed = item.IsClosed;
                    newItem.TestEngineeringCode = item.TestEngineeringCode;
                    newItem.ProjectSoft = item.ProjectSoft;
                    newItem.CheckUnitId = item.CheckUnitId;
                    newItem.TestStandardId = item.TestStandardId;
                    newItem.CreateManId = item.CreateManId;
                    newItem.PowerIsExtracted = item.PowerIsExtracted;
                    newItem.TestEngineeringCode = item.TestEngineeringCode;

                    // A null or empty trustType skips the check entirely, so IsRed is never
                    // assigned here.
                    if (!string.IsNullOrEmpty(trustType))
                    {
                        // Any value other than "1", "2" or "3" matches no case and also leaves
                        // IsRed unassigned. Each case runs one extra Count query per project, so
                        // the number of queries grows with the number of projects.
                        switch (trustType)
                        {
                            // A hot-process trust counts as outstanding while IsPrint is null or
                            // false, so both a never-set flag and an explicitly false flag mark
                            // the project.
                            case "1":
                                if (db.HJGL_CH_HotProessTrust.Where(x => x.ProjectId == item.ProjectId && (x.IsPrint == null || x.IsPrint == false)).Select(x=>x.HotProessTrustId).Count() > 0)
                                {
                                    newItem.IsRed = true;
                                }
                                break;
                            // A hardness report counts as outstanding while PrintReportDate is
                            // null; any stored date clears it.
                            case "2":
                                if(db.HJGL_CH_HardTestReport.Where(x=>x.ProjectId == item.ProjectId && x.PrintReportDate == null).Select(x=>x.HardTestReportId).Count() > 0)
                                {
                                    newItem.IsRed = true;
                                }
                                break;
                            // A trust is outstanding while CH_PrintDate is null. For example, a
                            // project with three trusts of which one is unprinted gives a Count of
                            // 1, so IsRed becomes true.
                            case "3":
                                if (db.HJGL_CH_Trust.Where(x => x.ProjectId == item.ProjectId && x.CH_PrintDate == null).Select(x => x.CH_TrustID).Count() > 0)
                                {
                                    newItem.IsRed = true;
                                }
                                break;
                        }
                    }
                    listItem.Add(newItem);
                }
                responeData.data = listItem;
            }
            return responeData;
        }

        /// <summary>
        /// Returns every weld info record ordered by WeldCode, adding the unit of each record's
        /// weld type.
        /// </summary>
        public static ResponeData weldInfoList()
        {
            ResponeData responeData = new ResponeData();

            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                List<Model.Weld_WeldInfo> list = db.Weld_WeldInfo.OrderBy(x => x.WeldCode).ToList();
                List<WeldInfoItem> listItem = new List<WeldInfoItem>();
                foreach (var item in list)
                {
                    WeldInfoItem newItem = new WeldInfoItem();
                    newItem.WeldId = item.WeldId;
                    newItem.WeldCode = item.WeldCode;
                    newItem.WeldName = item.WeldName;
                    newItem.WeldSpec = item.WeldSpec;
                    newItem.WeldTypeId = item.WeldTypeId;
                    newItem.ConvertValue = item.ConvertValue;
                    newItem.WarnAmount = item.WarnAmount;
                    newItem.SteelType = item.SteelType;
                    newItem.ModifyMan = item.ModifyMan;
                    newItem.CreateMan = item.CreateMan;
                    // The unit lookup runs only when WeldTypeId is set, costing one query per such
                    // row. A type id with no matching Weld_WeldType row leaves WeldUnit at the
                    // default value that FirstOrDefault yields for the selected column.
                    if(!string.IsNullOrEmpty(item.WeldTypeId))
                    {
                        newItem.WeldUnit = db.Weld_WeldType.Where(x => x.WeldTypeId == item.WeldTypeId).Select(x => x.WeldUnit).FirstOrDefault();
                    }
                    listItem.Add(newItem);
                }
                responeData.data = listItem;
            }
            return responeData;
        }
        /// <summary>
        /// Lists the units attached to a project through Project_Unit, ordered by UnitCode.
        /// </summary>
        public static ResponeData baseUnitList(string projectId)
        {
            ResponeData responeData = new ResponeData();

            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                // The inner join yields one Base_Unit per matching Project_Unit row. A unit linked
                // to the project by two rows therefore appears twice, and a unit with no link is
                // left out.
                List<Model.Base_Unit> join = (from x in db.Base_Unit
                                              join y in db.Project_Unit on x.UnitId equals y.UnitId
                                              where y.ProjectId == projectId
                                              orderby x.UnitCode
                                              select x).ToList();

                List<BaseUnitItem> listItem = new List<BaseUnitItem>();
                foreach (var item in join)
                {
                    BaseUnitItem newItem = new BaseUnitItem();
                    newItem.UnitId = item.UnitId;
                    newItem.UnitCode = item.UnitCode;
                    newItem.UnitName = item.UnitName;
                    newItem.ProjectRange = item.ProjectRange;
                    newItem.Corporate = item.Corporate;
                    newItem.Address = item.Address;
                    newItem.Telephone = item.Telephone;
                    newItem.Fax = item.Fax;
                    newItem.IsSubUnit = item.IsSubUnit;
                    newItem.IsMain = item.IsMain;                
                    listItem.Add(newItem);
                }
                responeData.data = listItem;
            }
            return responeData;
        }

        /// <summary>
        /// Returns the use positions recorded for a project, read from View_UsePosition and sorted
        /// by position text. Only the position and the project id are passed on.
        /// </summary>
        public static ResponeData usePositionList(string projectId)
        {
            ResponeData responeData = new ResponeData();

            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                List<Model.View_UsePosition> list = db.View_UsePosition.Where(x => x.ProjectId == projectId).OrderBy(x => x.UsePosition).ToList();
                List<Model.APIItem.UsepositionItem> listItem = new List<Model.APIItem.UsepositionItem>();
                foreach (var item in list)
                {
                    Model.APIItem.UsepositionItem newItem = new Model.APIItem.UsepositionItem();                
                    newItem.UsePosition = item.UsePosition;
                    newItem.ProjectId = item.ProjectId;
                    listItem.Add(newItem);
                }
                responeData.data = listItem;
            }
            return responeData;
        }
        /// <summary>
        /// Both projectId and unitId must match, so the project's team groups under other units are
        /// excluded.
        /// </summary>
        public static ResponeData baseTeamGroupList(string projectId,string unitId)
        {
            ResponeData responeData = new ResponeData();

            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                List<Model.Base_TeamGroup> list = db.Base_TeamGroup.Where(x => x.ProjectId == projectId && x.UnitId == unitId).OrderBy(x => x.TeamGroupCode).ToList();
                List<Model.APIItem.BaseTeamgroupItem> listItem = new List<Model.APIItem.BaseTeamgroupItem>();
                foreach (var item in list)
                {
                    Model.APIItem.BaseTeamgroupItem newItem = new Model.APIItem.BaseTeamgroupItem();
                    newItem.TeamGroupId = item.TeamGroupId;
                    newItem.TeamGroupCode = item.TeamGroupCode;
                    newItem.TeamGroupName = item.TeamGroupName;
                    newItem.UnitId = item.UnitId;
                    newItem.Remark = item.Remark;
                    newItem.Area = item.Area;
                    newItem.ProjectId = item.ProjectId;
                    listItem.Add(newItem);
                }
                responeData.data = listItem;
            }
            return responeData;
        }
        /// <summary>
        /// Lists welders linked to a project through Project_Welder, ordered by WED_Code. As in
        /// baseUnitList, duplicate link rows give duplicate entries.
        /// </summary>
        public static ResponeData bsWelderList(string projectId)
        {
            ResponeData responeData = new ResponeData();

            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                List<HJGL_BS_Welder> join = (from x in db.HJGL_BS_Welder
                                        join y in db.Project_Welder on x.WED_ID equals y.WED_ID
                                        where y.ProjectId == projectId
                                        orderby x.WED_Code
                                        select x).ToList();
                List<Model.APIItem.WelderItem> listItem = new List<Model.APIItem.WelderItem>();
                foreach (var item in join)
                {
                    Model.APIItem.WelderItem newItem = new Model.APIItem.WelderItem();
                    newItem.WED_ID = item.WED_ID;
                    newItem.WED_Unit = item.WED_Unit;
                    newItem.EDU_ID = item.EDU_ID;
                    newItem.SE_EquipmentID = item.SE_EquipmentID;
                    newItem.NP_NondestructivePersonID = item.NP_NondestructivePersonID;
                    newItem.WED_Code = item.WED_Code;
                    newItem.WED_Name = item.WED_Name;
                    newItem.WED_UserType = item.WED_UserType;
                    newItem.WED_Sex = item.WED_Sex;
                    newItem.WED_Birthday = item.WED_Birthday;
                    newItem.WED_WorkCode = item.WED_WorkCode;
                    newItem.WED_Class = item.WED_Class;
                    newItem.WED_TotalDin = item.WED_TotalDin;
                    newItem.WED_TotalJoint = item.WED_TotalJoint;
                    newItem.WED_ExtendDin = item.WED_ExtendDin;
                    newItem.WED_ExtendJoint = item.WED_ExtendJoint;
                    newItem.WED_RepairJoint = item.WED_RepairJoint;
                    newItem.WED_IfOnGuard = item.WED_IfOnGuard;
                    newItem.WED_Remark = item.WED_Remark;
                    newItem.WED_TotalFilm = item.WED_TotalFilm;
                    newItem.WED_PassFilm = item.WED_PassFilm;
                    newItem.WED_ExtendTotalFilm = item.WED_ExtendTotalFilm;
                    newItem.WED_ExtendPassFilm = item.WED_ExtendPassFilm;
                    // ProjectId is copied from the welder row itself, not from the Project_Welder
                    // link that selected it, so it need not equal the requested projectId.
                    newItem.ProjectId = item.ProjectId;
                    newItem.ThicknessMax = item.ThicknessMax;
                    newItem.ThicknessMin = item.ThicknessMin;
                    newItem.SizesMax = item.SizesMax;
                    newItem.SizesMin = item.SizesMin;
                    newItem.RecordDate = item.RecordDate;
                    newItem.MyFinger = item.MyFinger;
                    newItem.SignatureUrl = item.SignatureUrl;
                    newItem.Education = item.Education;
                    newItem.WED_States = item.WED_States;
                    newItem.IsOAM = item.IsOAM;
                    newItem.LimitDate = item.LimitDate;
                    newItem.IdentityCard = item.IdentityCard;
                    newItem.AttachUrl = item.AttachUrl;
                    newItem.IsFaceTrain = item.IsFaceTrain;
                    listItem.Add(newItem);
                }
                responeData.data = listItem;
            }
            return responeData;
        }

        /// <summary>
        /// Returns the full steel list ordered by STE_Code, with no project filter.
        /// </summary>
        public static ResponeData bsSteelList()
        {
            ResponeData responeData = new ResponeData();

            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                List<HJGL_BS_Steel> join = (from x in db.HJGL_BS_Steel
                                        orderby x.STE_Code
                                        select x).ToList();
                List<Model.APIItem.BSteelItem> listItem = new List<Model.APIItem.BSteelItem>();
                foreach (var item in join)
                {
                    Model.APIItem.BSteelItem newItem = new Model.APIItem.BSteelItem();
                    newItem.HardQuaStandard = item.HardQuaStandard;
                    newItem.STE_Remark = item.STE_Remark;
                    newItem.STE_Code = item.STE_Code;
                    newItem.STE_ID = item.STE_ID;
                    newItem.MaterialGroup = item.MaterialGroup;
                    newItem.STE_SteelType = item.STE_SteelType;
                    newItem.MaterialType = item.MaterialType;
                    newItem.STE_Name = item.STE_Name;
                    listItem.Add(newItem);
                }
                responeData.data = listItem;
            }
            return responeData;
        }
    }
}
