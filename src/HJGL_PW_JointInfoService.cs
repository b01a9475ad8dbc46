/*
 * Reads and writes weld-joint rows in the HJGL_PW_JointInfo table: creating, editing and deleting
 * joints, and writing back results from other workflows such as NDT trust orders, inspection
 * states, RT repair films, heat-treatment and hardness results. Most write methods follow the same
 * path: look the row up by JOT_ID, return without changes if it is missing, set some columns, then
 * call SubmitChanges once. The NDT write-backs ask HJGL_TestingService for the testing type and
 * use its SysType to choose which family of columns (RT, PT, MT, UT or PAUT) to touch. Repair
 * films are kept as a comma-separated string plus a separate counter, and the add and delete
 * methods keep the two in step. The read helpers return single joints, lists or counts, check
 * joint-number uniqueness, and sum the welded diameter of one welder on one day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 焊接日报具体焊口信息服务类
    ///</summary>  
    public static class HJGL_PW_JointInfoService
    {
        /// <summary>
        /// 获取具体焊口信息在线表实体
        /// </summary>
        /// <param name="jot_id">实体Id</param>
        /// <returns>具体焊口信息在线表实体</returns>
        public static Model.HJGL_PW_JointInfo GetJointInfoByJotID(string jot_id)
        {
            // Returns null when no joint has this id. Callers that dereference the result, such as
            // ConvertJointCodeString, need the id to exist.
            return Funs.DB.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_id);
        }

        /// <summary>
        /// 添加焊口信息单
        /// </summary>
        /// <param name="jointInfo">焊口信息实体</param>
        public static void AddJointInfo(Model.HJGL_PW_JointInfo jointInfo)
        {
            // Builds a new entity rather than inserting the caller's object, so only the columns
            // copied below are set. Every other column, such as trust codes, film counts and
            // heat-treatment results, starts at its default.
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = new Model.HJGL_PW_JointInfo();
            // The id comes from the caller and is not generated here, so the caller must supply a
            // value that is not already used. AddJointInfoFatch is the variant that makes its own
            // id.
            newJointInfo.JOT_ID = jointInfo.JOT_ID;
            newJointInfo.ProjectId = jointInfo.ProjectId;
            newJointInfo.JOT_JointNo = jointInfo.JOT_JointNo;

            newJointInfo.DReportID = jointInfo.DReportID;
            newJointInfo.ISO_ID = jointInfo.ISO_ID;
            newJointInfo.STE_ID = jointInfo.STE_ID;
            newJointInfo.STE_ID2 = jointInfo.STE_ID2;
            newJointInfo.JOT_CellWelder = jointInfo.JOT_CellWelder;
            newJointInfo.JOT_FloorWelder = jointInfo.JOT_FloorWelder;
            newJointInfo.WLO_Code = jointInfo.WLO_Code;
            newJointInfo.JOT_DoneDin = jointInfo.JOT_DoneDin;
            newJointInfo.IS_Compute = jointInfo.IS_Compute;
            newJointInfo.JOT_Component1 = jointInfo.JOT_Component1;
            newJointInfo.JOT_Component2 = jointInfo.JOT_Component2;
            newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
            // The status is set to "100" whatever the caller passed. AddJointInfoFatch copies the
            // caller's status instead.
            newJointInfo.JOT_JointStatus = "100";
            newJointInfo.JOT_Dia = jointInfo.JOT_Dia;
            newJointInfo.JOT_Size = jointInfo.JOT_Size;
            newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
            newJointInfo.JOT_FactSch = jointInfo.JOT_FactSch;
            newJointInfo.JOT_JointFlag = jointInfo.JOT_JointFlag;
            newJointInfo.JOT_TrustFlag = jointInfo.JOT_TrustFlag;
            newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;
            newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
            newJointInfo.JOTY_ID = jointInfo.JOTY_ID;
            newJointInfo.JOT_CheckFlag = jointInfo.JOT_CheckFlag;
            newJointInfo.JOT_RepairFlag = jointInfo.JOT_RepairFlag;
            newJointInfo.WME_ID = jointInfo.WME_ID;
            newJointInfo.JST_ID = jointInfo.JST_ID;
            newJointInfo.IS_Proess = jointInfo.IS_Proess;
            newJointInfo.ProessTypes = jointInfo.ProessTypes;
            newJointInfo.JOT_PrepareTemp = jointInfo.JOT_PrepareTemp;
            newJointInfo.JOT_CellTemp = jointInfo.JOT_CellTemp;
            newJointInfo.JOT_LastTemp = jointInfo.JOT_LastTemp;
            newJointInfo.JOT_JointAttribute= jointInfo.JOT_JointAttribute;
            newJointInfo.JOT_Remark = jointInfo.JOT_Remark;
            newJointInfo.JOT_Location = jointInfo.JOT_Location;
            newJointInfo.InstallationId = jointInfo.InstallationId;
            newJointInfo.NDTR_ID = jointInfo.NDTR_ID;
            newJointInfo.IsSpecial = jointInfo.IsSpecial;
            newJointInfo.JOT_QualifiedLevel = jointInfo.JOT_QualifiedLevel;
            newJointInfo.WeldL = jointInfo.WeldL;
            newJointInfo.JOT_Electricity = jointInfo.JOT_Electricity;
            newJointInfo.JOT_Voltage = jointInfo.JOT_Voltage;
            newJointInfo.PressureTestPackageNo = jointInfo.PressureTestPackageNo;

            // InsertOnSubmit only queues the row. Nothing reaches the database until SubmitChanges
            // on the next line.
            db.HJGL_PW_JointInfo.InsertOnSubmit(newJointInfo);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊口信息单
        /// </summary>
        /// <param name="jointInfo">焊口信息实体</param>
        public static void UpdateJointInfo(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            // When no row matches, the method returns without writing anything and without
            // signalling the miss.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);
          if (newJointInfo != null)
            {
                // ProjectId, JOT_JointStatus, JOT_Electricity and JOT_Voltage are not copied here,
                // so editing through this method keeps their stored values even though
                // AddJointInfo sets them. The NDT, film and heat-treatment write-back columns are
                // also left untouched.
                newJointInfo.JOT_JointNo = jointInfo.JOT_JointNo;

                newJointInfo.DReportID = jointInfo.DReportID;
                newJointInfo.ISO_ID = jointInfo.ISO_ID;
                newJointInfo.STE_ID = jointInfo.STE_ID;
                newJointInfo.STE_ID2 = jointInfo.STE_ID2;
                newJointInfo.JOT_CellWelder = jointInfo.JOT_CellWelder;
                newJointInfo.JOT_FloorWelder = jointInfo.JOT_FloorWelder;
                newJointInfo.WLO_Code = jointInfo.WLO_Code;
                newJointInfo.JOT_DoneDin = jointInfo.JOT_DoneDin;
                newJointInfo.IS_Compute = jointInfo.IS_Compute;
                newJointInfo.JOT_Component1 = jointInfo.JOT_Component1;
                newJointInfo.JOT_Component2 = jointInfo.JOT_Component2;
                newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
                newJointInfo.JOT_Dia = jointInfo.JOT_Dia;
                newJointInfo.JOT_Size = jointInfo.JOT_Size;
                newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
                newJointInfo.JOT_FactSch = jointInfo.JOT_FactSch;
                newJointInfo.JOT_JointFlag = jointInfo.JOT_JointFlag;
                newJointInfo.JOT_TrustFlag = jointInfo.JOT_TrustFlag;
                newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;
                newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
                newJointInfo.JOTY_ID = jointInfo.JOTY_ID;
                newJointInfo.JOT_CheckFlag = jointInfo.JOT_CheckFlag;
                newJointInfo.JOT_RepairFlag = jointInfo.JOT_RepairFlag;
                newJointInfo.WME_ID = jointInfo.WME_ID;
                newJointInfo.JST_ID = jointInfo.JST_ID;                
                newJointInfo.IS_Proess = jointInfo.IS_Proess;
                newJointInfo.ProessTypes = jointInfo.ProessTypes;
                newJointInfo.JOT_PrepareTemp = jointInfo.JOT_PrepareTemp;
                newJointInfo.JOT_CellTemp = jointInfo.JOT_CellTemp;
                newJointInfo.JOT_LastTemp = jointInfo.JOT_LastTemp;
                newJointInfo.JOT_JointAttribute= jointInfo.JOT_JointAttribute;
                newJointInfo.JOT_Remark = jointInfo.JOT_Remark;
                newJointInfo.JOT_Location = jointInfo.JOT_Location;
                newJointInfo.InstallationId = jointInfo.InstallationId;
                newJointInfo.NDTR_ID = jointInfo.NDTR_ID;
                newJointInfo.IsSpecial = jointInfo.IsSpecial;
                newJointInfo.JOT_QualifiedLevel = jointInfo.JOT_QualifiedLevel;
                newJointInfo.WeldL = jointInfo.WeldL;
                newJointInfo.PressureTestPackageNo = jointInfo.PressureTestPackageNo;
                // One SubmitChanges writes every changed column of the row together.
                db.SubmitChanges();
            }
        }


        /// <summary>
        /// 修改管线列信息
        /// </summary>
        /// <param name="jointInfo">管线列信息实体</param>
        public static void UpdateExportJoint(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            // Updates only the columns copied in this block. Welders, DReportID, status, flags and
            // temperatures other than the preheat temperature keep their stored values.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);
            if (newJointInfo != null)
            {
                newJointInfo.STE_ID = jointInfo.STE_ID;
                newJointInfo.STE_ID2 = jointInfo.STE_ID2;
                newJointInfo.JOTY_ID=jointInfo.JOTY_ID;
                newJointInfo.WLO_Code= jointInfo.WLO_Code;
                newJointInfo.JOT_JointAttribute = jointInfo.JOT_JointAttribute;
                newJointInfo.JOT_Size = jointInfo.JOT_Size;
                newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;

                newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
                newJointInfo.WME_ID = jointInfo.WME_ID;
                newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
                newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
                newJointInfo.JST_ID = jointInfo.JST_ID;
                newJointInfo.JOT_Component1 = jointInfo.JOT_Component1;
                newJointInfo.JOT_Component2= jointInfo.JOT_Component2;
                newJointInfo.JOT_PrepareTemp= jointInfo.JOT_PrepareTemp;
                newJointInfo.IS_Proess= jointInfo.IS_Proess;
                newJointInfo.JOT_Location = jointInfo.JOT_Location;
                newJointInfo.JOT_Dia = jointInfo.JOT_Dia;
                newJointInfo.InstallationId = jointInfo.InstallationId;
                newJointInfo.NDTR_ID = jointInfo.NDTR_ID;
                newJointInfo.IsSpecial = jointInfo.IsSpecial;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加焊口信息单--提取
        /// </summary>
        /// <param name="jointInfo">焊口信息实体</param>
        public static void AddJointInfoFatch(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            // Used when creating joints in bulk. Unlike AddJointInfo, it ignores the caller's
            // JOT_ID.
            Model.HJGL_PW_JointInfo newJointInfo = new Model.HJGL_PW_JointInfo();

            // The generated id is not returned. A caller that needs the new row afterwards can
            // find it with GetJointInfoByJointNoAndIsoId using the joint number, pipeline and
            // project.
            string jotId = SQLHelper.GetNewID(typeof(Model.HJGL_PW_JointInfo));
            newJointInfo.JOT_ID = jotId;
            newJointInfo.ProjectId = jointInfo.ProjectId;
            newJointInfo.ISO_ID = jointInfo.ISO_ID;
            newJointInfo.JOT_JointNo = jointInfo.JOT_JointNo;
            newJointInfo.WLO_Code = jointInfo.WLO_Code;
            newJointInfo.STE_ID = jointInfo.STE_ID;
            newJointInfo.STE_ID2 = jointInfo.STE_ID2;
            newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;
            newJointInfo.JOTY_ID = jointInfo.JOTY_ID;
            newJointInfo.JOT_Size = jointInfo.JOT_Size;
            newJointInfo.JOT_Dia = jointInfo.JOT_Dia;
            newJointInfo.JOT_JointAttribute = jointInfo.JOT_JointAttribute;
            newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
            newJointInfo.JOT_TrustFlag = jointInfo.JOT_TrustFlag;
            newJointInfo.JOT_CheckFlag = jointInfo.JOT_CheckFlag;
            // The status is taken from the input here, whereas AddJointInfo forces "100".
            newJointInfo.JOT_JointStatus = jointInfo.JOT_JointStatus;
            newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
            newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
            newJointInfo.WME_ID = jointInfo.WME_ID;
            newJointInfo.InstallationId = jointInfo.InstallationId;
            newJointInfo.NDTR_ID = jointInfo.NDTR_ID;
            newJointInfo.IsSpecial = jointInfo.IsSpecial;
            
            db.HJGL_PW_JointInfo.InsertOnSubmit(newJointInfo);
            db.SubmitChanges();            
        }
        /// <summary>
        /// 删除焊口信息单
        /// </summary>
        /// <param name="jot_id">焊口信息Id</param>
        public static void DeleteJointInfo(string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // The joint is expected to exist, because the looked-up row goes straight to
            // DeleteOnSubmit with no null check.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_id);
            db.HJGL_PW_JointInfo.DeleteOnSubmit(newJointInfo);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊口信息单--由生产日报添加
        /// </summary>
        /// <param name="jointInfo">焊口信息实体</param>
        public static void UpdateJointInfoByDReport(Model.HJGL_PW_JointInfo jointInfo)
        {           
            Model.SGGLDB db = Funs.DB;
            // Applies the fields a daily report sets: report id, the two welders, done diameter,
            // status and the material and size columns. Everything else on the joint is kept.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);
            if (newJointInfo != null)
            {
                newJointInfo.JOT_JointNo = jointInfo.JOT_JointNo;
                newJointInfo.DReportID = jointInfo.DReportID;
                newJointInfo.JOT_CellWelder = jointInfo.JOT_CellWelder;
                newJointInfo.JOT_FloorWelder = jointInfo.JOT_FloorWelder;
                newJointInfo.WLO_Code = jointInfo.WLO_Code;
                newJointInfo.JOT_DoneDin = jointInfo.JOT_DoneDin;
                newJointInfo.JOT_JointAttribute = jointInfo.JOT_JointAttribute;
                newJointInfo.JOT_JointStatus = jointInfo.JOT_JointStatus;
                newJointInfo.JOT_Location = jointInfo.JOT_Location;
                newJointInfo.JOT_Dia = jointInfo.JOT_Dia;
                newJointInfo.JOT_Sch = jointInfo.JOT_Sch;
                newJointInfo.WME_ID = jointInfo.WME_ID;
                newJointInfo.JOT_WeldMat = jointInfo.JOT_WeldMat;
                newJointInfo.JOT_WeldSilk = jointInfo.JOT_WeldSilk;
                newJointInfo.JOT_Size = jointInfo.JOT_Size;
                newJointInfo.JOT_JointDesc = jointInfo.JOT_JointDesc;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 修改焊口信息单-- 热处理质量评定不合格原因说明
        /// </summary>
        /// <param name="jointInfo">焊口信息实体</param>
        public static void UpdateHotProessRemark(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);
            if (newJointInfo != null)
            {
                // Only the heat-treatment remark changes. A null in the input clears the stored
                // remark.
                newJointInfo.HotProessRemark = jointInfo.HotProessRemark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 回写管线检测委托单编号、委托日期 
        /// </summary>
        /// <param name="jotId">管线ID</param>
        /// <param name="ndtType">检测方法ID</param>
        /// <param name="pointType">检测比例</param>
        /// <param name="trustCode">检测委托单编号</param>
        /// <param name="trustDate">委托日期</param>
        /// <param name="trustStates">检测状态</param>
        public static void JointTrustWriteBack(string jotId, string ndtType, string pointType, string trustCode, DateTime?  trustDate,string trustStates)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {
                // The returned testing type is dereferenced below without a check, so ndtType must
                // resolve to a record.
                Model.HJGL_BS_NDTType testingType = HJGL_TestingService.GetTestingByTestingId(ndtType);
                // PointType is written before any SysType test. If the SysType matches none of the
                // branches, PointType is still updated while no trust code, date or state changes.
                newJointInfo.PointType = pointType;
                // The four tests are separate ifs, but a type has one SysType, so at most one
                // block runs. For example, with the radiographic SysType, trustCode and trustDate
                // go to RT_TrustCode and RT_TrustDate, and trustStates goes to RT_States.
                if (testingType.SysType == "射线检测")
                {
                    newJointInfo.RT_TrustCode = trustCode;
                    newJointInfo.RT_TrustDate = trustDate;

                    newJointInfo.RT_States = trustStates;
                }
                if (testingType.SysType == "渗透检测")
                {
                    newJointInfo.PT_TrustCode = trustCode;
                    newJointInfo.PT_TrustDate = trustDate;
                    newJointInfo.PT_States = trustStates;
                }
                if (testingType.SysType == "磁粉检测")
                {
                    newJointInfo.MT_TrustCode = trustCode;
                    newJointInfo.MT_TrustDate = trustDate;
                    newJointInfo.MT_States = trustStates;
                }
                if (testingType.SysType == "超声波检测")
                {
                    // Ultrasonic types are split by NDT_Code. Exactly "UT" fills the UT columns,
                    // and any other code under this SysType fills the PAUT columns.
                    if (testingType.NDT_Code == "UT")
                    {
                        newJointInfo.UT_TrustCode = trustCode;
                        newJointInfo.UT_TrustDate = trustDate;
                        newJointInfo.UT_States = trustStates;
                    }
                    else
                    {
                        newJointInfo.PAUT_TrustCode = trustCode;
                        newJointInfo.PAUT_TrustDate = trustDate;
                        newJointInfo.PAUT_States= trustStates;
                    }
                }

                // Submits even when no branch matched, which then writes only the PointType
                // change.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 回写管线RT片数
        /// </summary>
        /// <param name="jotId">管线ID</param>
        /// <param name="filenum">检测数量</param>
        public static void JointFileNumWriteBack(string jotId, int filenum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {          
                // Overwrites the stored film count rather than adding to it. Compare
                // JointRMaterialWriteBack, which accumulates.
                newJointInfo.RT_FilmNum = filenum;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 回写管线焊材
        /// </summary>
        /// <param name="jotId">管线ID</param>
        /// <param name="rnum">焊材重量</param>
        public static void JointRMaterialWriteBack(string jotId, int rnum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {
                // Accumulates across calls: a null column starts at rnum, otherwise rnum is added.
                // For example, calls with 5 and then 3 leave R_Material at 8. A negative rnum
                // lowers the total.
                if (newJointInfo.R_Material ==null)
                {
                    newJointInfo.R_Material = rnum;
                }
                else
                {
                    newJointInfo.R_Material =newJointInfo.R_Material + rnum;
                }
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线检测状态
        /// </summary>
        /// <param name="jotId">管线ID</param>
        /// <param name="ndtType">检测方法</param>
        /// <param name="states">状态值</param>
        public static void JointCheckStateWriteBack(string jotId,string ndtType,string states)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {                
                Model.HJGL_BS_NDTType testingType = HJGL_TestingService.GetTestingByTestingId(ndtType);
                // Maps the state code to its label. Codes "1" to "4" each set one label, and any
                // other value leaves the label empty, so an empty string is then written to the
                // chosen state column.
                string ndtstates = string.Empty;
                if (states == "1")
                {
                    ndtstates = "待检测";
                }
                if (states == "2")
                {
                    ndtstates = "检测合格";
                }
                if (states == "3")
                {
                    ndtstates = "待重检";
                }
                if (states == "4")
                {
                    ndtstates = "待返修";
                }

                // As in JointTrustWriteBack, the SysType picks the column family. The state label
                // is written there and nowhere else.
                if (testingType.SysType == "射线检测")
                {
                    newJointInfo.RT_States = ndtstates;                   
                    // State "1" (waiting for testing) resets the RT round. It clears the feedback
                    // date and the film lists and counts of all three repair rounds filled by
                    // WriteBackRT1/2/3RepairFilmAndNum, so a re-trusted joint starts from a clean
                    // RT history.
                    if (states=="1")
                    {
                        newJointInfo.RTFeedbackDate = null;
                        newJointInfo.RT1_RepairFilmNum = null;
                        newJointInfo.RT1_RepairFilm = null;
                        newJointInfo.RT2_RepairFilmNum = null;
                        newJointInfo.RT2_RepairFilm = null;
                        newJointInfo.RT3_RepairFilmNum = null;
                        newJointInfo.RT3_RepairFilm= null;
                    }
                }
                if (testingType.SysType == "渗透检测")
                {
                    newJointInfo.PT_States = ndtstates;
                    // State "1" clears the three PT re-inspection flags set by
                    // WriteBackPTIsRepair1/2/3.
                    if (states == "1")
                    {
                        newJointInfo.PTIsRepair1 = null;
                        newJointInfo.PTIsRepair2 = null;
                        newJointInfo.PTIsRepair3 = null;
                     
                    }
                }
                if (testingType.SysType == "磁粉检测")
                {
                    newJointInfo.MT_States = ndtstates;
                    // State "1" clears the three MT re-inspection flags set by
                    // WriteBackMTIsRepair1/2/3.
                    if (states == "1")
                    {
                        newJointInfo.MTIsRepair1 = null;
                        newJointInfo.MTIsRepair2 = null;
                        newJointInfo.MTIsRepair3 = null;

                    }
                }
                if (testingType.SysType == "超声波检测")
                {
                    // This method routes ultrasonic types by NDT_Name: only the phased-array name
                    // goes to the PAUT columns, and every other ultrasonic type goes to UT.
                    // JointTrustWriteBack routes the same SysType by NDT_Code instead.
                    if (testingType.NDT_Name == "相控阵超声检测")
                    {
                        newJointInfo.PAUT_States = ndtstates;
                        if (states == "1")
                        {
                            newJointInfo.PAUTIsRepair1 = null;
                            newJointInfo.PAUTIsRepair2 = null;
                            newJointInfo.PAUTIsRepair3 = null;
                          
                        }
                    }
                    else
                    {
                        newJointInfo.UT_States = ndtstates;
                        if (states == "1")
                        {
                            newJointInfo.UTIsRepair1 = null;
                            newJointInfo.UTIsRepair2 = null;
                            newJointInfo.UTIsRepair3 = null;
                        }
                    }
                }
                // A single submit writes the state label and any cleared repair columns together.
                db.SubmitChanges();
                
            }
        }
        /// <summary>
        /// 回写管线RT检测结果反馈时间
        /// </summary>
        /// <param name="jotId">管线ID</param>
        /// <param name="ndtType">检测方法</param>
        /// <param name="backDate">反馈时间</param>
        public static void JointRTFeedbackDateWriteBack(string jotId, string ndtType, DateTime? backDate)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
            if (newJointInfo != null)
            {
                Model.HJGL_BS_NDTType testingType = HJGL_TestingService.GetTestingByTestingId(ndtType);
                // Only the radiographic SysType stores the feedback date. For other types the row
                // is submitted unchanged.
                if (testingType.SysType == "射线检测")
                {
                    newJointInfo.RTFeedbackDate = backDate;
                 
                }
                db.SubmitChanges();
            }
        }


        /// <summary>
        /// 回写检测比例
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="pointType">检测比例</param>
        public static void WriteBackPointType(string jot_Id, string pointType)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // Overwrites PointType with no check of the testing type. JointTrustWriteBack also
                // sets this column while writing the trust data.
                joint.PointType = pointType;                
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改管线号必须包含G
        /// </summary>
        /// <param name="jotId">焊口ID</param>
        public static void UpdateJointNoAddG(string jotId,string jointAttribute,string operateState)
        {
            Model.SGGLDB db = Funs.DB;
            // Keeps a trailing 'G' on the joint number in step with the joint attribute. A 'G' is
            // removed when the operation is "Delete" or the attribute is anything other than 固定,
            // and ensured otherwise. For example, "12G" with attribute 固定 and state "Delete"
            // becomes "12", while "12" with 固定 and any other state becomes "12G".
            if(operateState == "Delete" || jointAttribute != "固定")
            {
                // Both branches dereference the looked-up row and call Last() on its number, so
                // the joint must exist and its number must be non-empty.
                Model.HJGL_PW_JointInfo jotInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
                if(jotInfo.JOT_JointNo.Last() == 'G')
                {
                    // Only one trailing 'G' is removed per call: "12GG" becomes "12G". When there
                    // is nothing to remove, nothing is submitted.
                    jotInfo.JOT_JointNo = jotInfo.JOT_JointNo.Substring(0, jotInfo.JOT_JointNo.Length - 1);
                    db.SubmitChanges();
                }
            }
            else
            {
                Model.HJGL_PW_JointInfo jotInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jotId);
                // Appends only when the last character is not already 'G', so repeated calls do
                // not stack suffixes.
                if (jotInfo.JOT_JointNo.Last() != 'G')
                {
                    jotInfo.JOT_JointNo += "G";
                }
                // In this branch SubmitChanges runs even when the number was unchanged.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 回写热处理委托日期
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="date">委托日期</param>
        public static void WriteBackHotProessTrustDate(string jot_Id, DateTime? date)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // A null date clears the stored heat-treatment trust date.
                joint.HotProessTrustDate = date;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 回写热处理结论是否合格及时间
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="isOK">是否合格</param>
        public static void WriteBackHotProessResultOKAndDate(string jot_Id, bool? isOK)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {               
                joint.HotProessResultOK = isOK;
                // The result date is stamped with the current time only for a pass. A fail (false)
                // or an unset result (null) clears the date.
                if (isOK == true)
                {
                    joint.HotResultDate = DateTime.Now;
                }
                else
                {
                    joint.HotResultDate = null;
                }
                db.SubmitChanges();
            }
        }


        /// <summary>
        /// 回写硬度检测委托日期
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="date">委托日期</param>
        public static void WriteBackHardTrustDate(string jot_Id, DateTime? date)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                joint.HardTrustDate = date;                
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 回写硬度结论是否合格及时间
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="isOK">是否合格</param>
        public static void WriteBackHardTestResultOKAndDate(string jot_Id, bool? isOK)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {               
                joint.HardTestResultOK = isOK;
                // Unlike the heat-treatment version, the date is cleared only for null. Both true
                // and false stamp the current time as the result date.
                if (isOK == null)
                {
                    joint.HardResultDate = null;
                }
                else
                {
                    joint.HardResultDate = DateTime.Now;
                }
                db.SubmitChanges();
            }
        }



        /// <summary>
        /// 回写管线焊后处理 RT1_RepairFilm RT1_RepairFilmNum
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="filmNum">片号</param>
        public static void WriteBackRT1RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // Adds one film to the first RT repair round: the counter goes from null to 1, or
                // up by one. For example, two calls with "F7" and then "F9" on an empty joint give
                // a count of 2 and a list of "F7,F9".
                if (joint.RT1_RepairFilmNum==null)
                {
                    joint.RT1_RepairFilmNum = 1;
                }
                else
                {
                    joint.RT1_RepairFilmNum = joint.RT1_RepairFilmNum + 1;
                }
                // A null or empty list starts with the film number alone, so the list never begins
                // with a comma. Duplicates are not checked, so adding the same film twice lists it
                // twice and counts 2.
                if (string.IsNullOrEmpty(joint.RT1_RepairFilm))
                {
                    joint.RT1_RepairFilm = filmNum;
                }
                else
                {
                    joint.RT1_RepairFilm = joint.RT1_RepairFilm + "," + filmNum;
                }
                // Adding a repair film also stamps HardResultDate with the current time, the same
                // column the hardness result method uses.
                joint.HardResultDate = DateTime.Now;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线焊后处理 RT1_RepairFilm RT1_RepairFilmNum
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="filmNum">片号</param>
        public static void DeleteWriteBackRT1RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // Reverses WriteBackRT1RepairFilmAndNum. A count of 1 becomes null and others go
                // down by one. A null count stays null, because null - 1 is null for int?.
                if (joint.RT1_RepairFilmNum == 1)
                {
                    joint.RT1_RepairFilmNum =null;
                }
                else
                {
                    // The counter drops by one even when filmNum is not in the list, so the count
                    // and the list can drift apart if a film that was never added is deleted.
                    joint.RT1_RepairFilmNum = joint.RT1_RepairFilmNum - 1;
                }
                // Split needs a non-null RT1_RepairFilm, so this is expected to follow at least
                // one add for the joint.
                string[] sArray = joint.RT1_RepairFilm.Split(',');
                // With a single entry the list is cleared whatever filmNum is. For example, "F7"
                // with filmNum "F9" still becomes null.
                if(sArray.Length==1)
                {
                    joint.RT1_RepairFilm = null;
                }
                else
                {
                    string filmValue = string.Empty;
                    // Rebuilds the list without every entry equal to filmNum. For example,
                    // "F1,F2,F3" with "F2" gives "F1,F3,", and the trim below makes it "F1,F3".
                    // Duplicates of filmNum are all dropped.
                    foreach (string s in sArray)
                    {
                        if (s != filmNum)
                        {
                            filmValue = filmValue + s + ",";
                        }
                    }
                    // If every entry matched, for example "F2,F2" with "F2", filmValue stays empty
                    // and the list is stored as an empty string rather than null.
                    if (!string.IsNullOrEmpty(filmValue))
                    {

                        // Cuts at the last comma to drop the trailing separator added in the loop.
                        filmValue = filmValue.Substring(0, filmValue.LastIndexOf(","));
                    }
                    joint.RT1_RepairFilm = filmValue;
                }               
                // Deleting a film also stamps HardResultDate with the current time, matching the
                // add method.
                joint.HardResultDate = DateTime.Now;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 回写管线焊后处理 RT2_RepairFilm RT2_RepairFilmNum
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="filmNum">片号</param>
        public static void WriteBackRT2RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // Same counter and comma-list rules as the first round, applied to the second RT
                // repair round's columns.
                if (joint.RT2_RepairFilmNum == null)
                {
                    joint.RT2_RepairFilmNum = 1;
                }
                else
                {
                    joint.RT2_RepairFilmNum = joint.RT2_RepairFilmNum + 1;
                }
                if (string.IsNullOrEmpty(joint.RT2_RepairFilm))
                {
                    joint.RT2_RepairFilm = filmNum;
                }
                else
                {
                    joint.RT2_RepairFilm = joint.RT2_RepairFilm + "," + filmNum;
                }
                joint.HardResultDate = DateTime.Now;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线焊后处理 RT2_RepairFilm RT2_RepairFilmNum
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="filmNum">片号</param>
        public static void DeleteWriteBackRT2RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // Same removal rules as the first-round delete: a count of 1 becomes null, a
                // single entry clears the list, and matching entries are filtered out.
                if (joint.RT2_RepairFilmNum == 1)
                {
                    joint.RT2_RepairFilmNum = null;
                }
                else
                {
                    joint.RT2_RepairFilmNum = joint.RT2_RepairFilmNum - 1;
                }
                string[] sArray = joint.RT2_RepairFilm.Split(',');
                if (sArray.Length == 1)
                {
                    joint.RT2_RepairFilm = null;
                }
                else
                {
                    string filmValue = string.Empty;
                    foreach (string s in sArray)
                    {
                        if (s != filmNum)
                        {
                            filmValue = filmValue + s + ",";
                        }
                    }
                    if (!string.IsNullOrEmpty(filmValue))
                    {

                        filmValue = filmValue.Substring(0, filmValue.LastIndexOf(","));
                    }
                    joint.RT2_RepairFilm = filmValue;
                }
                joint.HardResultDate = DateTime.Now;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 回写管线焊后处理 RT3_RepairFilm RT3_RepairFilmNum
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="filmNum">片号</param>
        public static void WriteBackRT3RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // Same counter and comma-list rules as the first round, applied to the third RT
                // repair round's columns.
                if (joint.RT3_RepairFilmNum == null)
                {
                    joint.RT3_RepairFilmNum = 1;
                }
                else
                {
                    joint.RT3_RepairFilmNum = joint.RT3_RepairFilmNum + 1;
                }
                if (string.IsNullOrEmpty(joint.RT3_RepairFilm))
                {
                    joint.RT3_RepairFilm = filmNum;
                }
                else
                {
                    joint.RT3_RepairFilm = joint.RT3_RepairFilm + "," + filmNum;
                }
                joint.HardResultDate = DateTime.Now;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线焊后处理 RT3_RepairFilm RT3_RepairFilmNum
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        /// <param name="filmNum">片号</param>
        public static void DeleteWriteBackRT3RepairFilmAndNum(string jot_Id, string filmNum)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // Same removal rules as the first-round delete, applied to the third round. A null
                // RT3_RepairFilm cannot be split.
                if (joint.RT3_RepairFilmNum == 1)
                {
                    joint.RT3_RepairFilmNum = null;
                }
                else
                {
                    joint.RT3_RepairFilmNum = joint.RT3_RepairFilmNum-1;
                }
                string[] sArray = joint.RT3_RepairFilm.Split(',');
                if (sArray.Length == 1)
                {
                    joint.RT3_RepairFilm = null;
                }
                else
                {
                    string filmValue = string.Empty;
                    foreach (string s in sArray)
                    {
                        if (s != filmNum)
                        {
                            filmValue = filmValue + s + ",";
                        }
                    }
                    if (!string.IsNullOrEmpty(filmValue))
                    {

                        filmValue = filmValue.Substring(0, filmValue.LastIndexOf(","));
                    }
                    joint.RT3_RepairFilm = filmValue;
                }
                joint.HardResultDate = DateTime.Now;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 回写管线PT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackPTIsRepair1(string jot_Id,bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {               
                // A null b clears the flag. JointCheckStateWriteBack with state "1" also resets
                // PTIsRepair1 to PTIsRepair3.
                joint.PTIsRepair1 = b;                                
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线PT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackPTIsRepair2(string jot_Id,bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                joint.PTIsRepair2 = b;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线PT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackPTIsRepair3(string jot_Id,bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                joint.PTIsRepair3 = b;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线MT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackMTIsRepair1(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // A null b clears the flag. JointCheckStateWriteBack with state "1" resets all
                // three MT flags.
                joint.MTIsRepair1 = b;              
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线MT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackMTIsRepair2(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                joint.MTIsRepair2 = b;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线MT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackMTIsRepair3(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                joint.MTIsRepair3 = b;               
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线UT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackUTIsRepair1(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // A null b clears the flag. JointCheckStateWriteBack with state "1" resets
                // UTIsRepair1 to UTIsRepair3 when the type is routed to UT.
                joint.UTIsRepair1 = b;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线UT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackUTIsRepair2(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                joint.UTIsRepair2 = b;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线UT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackUTIsRepair3(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                joint.UTIsRepair3 = b;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线PAUT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackPAUTIsRepair1(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                // A null b clears the flag. JointCheckStateWriteBack with state "1" resets
                // PAUTIsRepair1 to PAUTIsRepair3 for the phased-array type.
                joint.PAUTIsRepair1 = b;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线PAUT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackPAUTIsRepair2(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                joint.PAUTIsRepair2 = b;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 回写管线PAUT复检
        /// </summary>
        /// <param name="jot_Id">焊口ID</param>
        public static void WriteBackPAUTIsRepair3(string jot_Id, bool? b)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_JointInfo joint = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jot_Id);
            if (joint != null)
            {
                joint.PAUTIsRepair3 = b;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 获取焊接报告的日期
        /// </summary>
        /// <param name="dReportID">日报ID</param>
        public static DateTime GetReportDateByDReportID(string dReportID)
        {
            // When no report has this id, FirstOrDefault on a DateTime sequence returns
            // default(DateTime), which is DateTime.MinValue, not null, so callers cannot tell a
            // missing report from a stored date by checking for null.
            return (from x in Funs.DB.HJGL_BO_WeldReportMain where x.DReportID == dReportID select x.JOT_WeldDate).FirstOrDefault();
        }

        /// <summary>
        /// 获取焊接报告下的焊口
        /// </summary>
        /// <param name="DReportID">日报ID</param>
        public static List<Model.HJGL_PW_JointInfo> GetJointInfosByDReportID(string DReportID)
        {
            // Returns an empty list, not null, when no joint belongs to the report.
            return (from x in Funs.DB.HJGL_PW_JointInfo where x.DReportID == DReportID select x).ToList();
        }

        /// <summary>
        /// 获取焊接报告的报告号
        /// </summary>
        /// <param name="iso_id">管线ID</param>
        public static string GetDeReportByJotID(string iso_id)
        {
            // Despite the method name, the argument is a pipeline id. Returns the DReportID of the
            // first joint on that pipeline that has one, or null if none of its joints is on a
            // report.
            return (from x in Funs.DB.HJGL_PW_JointInfo where x.ISO_ID == iso_id && x.DReportID!=null select x.DReportID).FirstOrDefault();
        }

        /// <summary>
        ///  获取实体
        /// </summary>
        /// <param name="projectId">项目Id</param>
        /// <param name="bAW_ID">区域Id</param>
        /// <param name="isoNo">管线号</param>
        /// <param name="jointNo">焊口号</param>
        public static Model.HJGL_PW_JointInfo GetJointInfoByJointNoAndIsoNoAndBAW_ID(string projectId, string bAW_ID, string isoNo, string jointNo)
        {
            // Joins joints to pipelines on ISO_ID so that area and pipeline number, which are
            // stored on the pipeline, can filter joints. Project and joint number are matched on
            // the joint. Returns null when nothing matches.
            return Funs.DB.HJGL_PW_JointInfo.Join(Funs.DB.HJGL_PW_IsoInfo, x => x.ISO_ID, y => y.ISO_ID, (x, y) => new {x, y }).Where(h => h.x.ProjectId == projectId && h.y.BAW_ID == bAW_ID && h.y.ISO_IsoNo == isoNo && h.x.JOT_JointNo == jointNo).Select(h => h.x).FirstOrDefault();
        }

        /// <summary>
        /// 获取管线号（管线号+G）
        /// </summary>
        /// <param name="iso_id">管线ID</param>
        public static string GetJointInfoByJOTNO(string iso_id, string jot_no)
        {
            // Returns jot_no itself when a joint with that number exists on the pipeline, and null
            // otherwise, so it works as an existence test.
            return (from x in Funs.DB.HJGL_PW_JointInfo where x.ISO_ID == iso_id && x.JOT_JointNo == jot_no select x.JOT_JointNo).FirstOrDefault();
        }

        /// <summary>
        /// Same filter and result as GetJointInfosByDReportID: all joints whose DReportID equals
        /// dreportId.
        /// </summary>
        public static List<Model.HJGL_PW_JointInfo> GetJointInfoByDReportId(string dreportId)
        {
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.DReportID == dreportId select x;
            return getList.ToList();
        }

        public static bool IsExistDReport(string iso_id)
        {
            // Returns true when at least one joint on the pipeline has no DReportID, that is, when
            // some joint is not yet on a daily report. A pipeline with no joints gives false.
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.ISO_ID == iso_id && x.DReportID == null select x;
            if (getList.Count() > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 获取某焊接工段下是否有管线
        /// </summary>
        /// <param name="steId">材质1</param>
        public static int GetJointInfoBySTEID(string steId)
        {
            // Loads the matching rows and counts them in memory. A result of 0 means no joint
            // refers to this STE_ID in its first material slot.
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.STE_ID == steId select x;
            return getList.ToList().Count;
        }
        /// <summary>
        /// 获取某焊接工段下是否有管线
        /// </summary>
        /// <param name="steId">材质2</param>
        public static int GetJointInfoBySTEID2(string steId)
        {
            // Counts only the second material slot. A full usage check for one material needs this
            // and GetJointInfoBySTEID.
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.STE_ID2 == steId select x;
            return getList.ToList().Count;
        }

        /// <summary>
        /// 获取某盖面焊工下是否有管线
        /// </summary>
        /// <param name="cellWelder"></param>
        public static int GetJointInfoByCellWelder(string cellWelder)
        {
            // Counts joints whose cap welder matches. The root welder is counted separately by
            // GetJointInfoByFloorWelder.
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_CellWelder == cellWelder select x;
            return getList.ToList().Count;
        }
        /// <summary>
        /// 获取某打底焊工下是否有管线
        /// </summary>
        /// <param name="floorWelder"></param>
        public static int GetJointInfoByFloorWelder(string floorWelder)
        {
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_FloorWelder == floorWelder select x;
            return getList.ToList().Count;
        }
        /// <summary>
        /// 获取某组件下是否有管线
        /// </summary>
        /// <param name="comId"></param>
        public static int GetJointInfoByCom1(string comId)
        {
            // Counts only JOT_Component1. GetJointInfoByCom2 covers the second component slot.
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_Component1 == comId select x;
            return getList.ToList().Count;
        }

        /// <summary>
        /// 获取某组件下是否有管线
        /// </summary>
        /// <param name="comId"></param>
        public static int GetJointInfoByCom2(string comId)
        {
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_Component2 == comId select x;
            return getList.ToList().Count;
        }
        /// <summary>
        /// 获取某焊材下是否有管线
        /// </summary>
        /// <param name="weldmat"></param>
        public static int GetJointInfoByWeldMat(string weldmat)
        {
            // Counts matches in JOT_WeldMat only. Weld wire references are counted by
            // GetJointInfoByWeldSilk.
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_WeldMat == weldmat select x;
            return getList.ToList().Count;
        }

        /// <summary>
        /// 获取某焊材下是否有管线
        /// </summary>
        /// <param name="weldsilk"></param>
        public static int GetJointInfoByWeldSilk(string weldsilk)
        {
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.JOT_WeldSilk == weldsilk select x;
            return getList.ToList().Count;
        }

        /// <summary>
        /// 获取某焊口类型下是否有管线
        /// </summary>
        /// <param name="jotyId"></param>
        public static int GetJointInfoByJOTYID(string jotyId)
        {
            // The count is 0 when no joint uses this joint type id.
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.JOTY_ID == jotyId select x;
            return getList.ToList().Count;
        }

        /// <summary>
        /// 获取某焊口位置下是否有管线
        /// </summary>
        /// <param name="wmeId"></param>
        public static int GetJointInfoByWMEID(string wmeId)
        {
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.WME_ID == wmeId select x;
            return getList.ToList().Count;
        }
        /// <summary>
        /// 获取接头类型下是否有管线
        /// </summary>
        /// <param name="jstId"></param>
        public static int GetJointInfoByJSTID(string jstId)
        {
            var getList = from x in Funs.DB.HJGL_PW_JointInfo where x.JST_ID == jstId select x;
            return getList.ToList().Count;
        }

        #region 判断管线号是否存在
        /// <summary>
        /// 判断管线号是否存在
        /// </summary>        
        /// <param name="projectId">项目Id</param>
        /// <param name="jotNo">管线号</param>
        /// <param name="JOT_ID">管线Id</param>
        public static bool IsExistJointInfoCode(string projectId, string jotNo, string ISO_ID, string JOT_ID)
        {
            // A null JOT_ID is replaced by "" so the exclusion below compares against a concrete
            // value. For a new joint every existing joint with the same number, pipeline and
            // project counts as a duplicate, while when editing, the joint's own row is skipped.
            if (JOT_ID == null)
            {
                JOT_ID = "";
            }
            // Uniqueness is scoped to project plus pipeline. The same joint number on another
            // pipeline does not count as existing.
            var q = Funs.DB.HJGL_PW_JointInfo.FirstOrDefault(x => x.ProjectId == projectId && x.JOT_JointNo == jotNo && x.ISO_ID == ISO_ID && x.JOT_ID != JOT_ID);
            if (q != null)
            {
                return true;
            }
            return false;
        }
        #endregion


        #region 判断焊工下管径是否超过限值
        /// <summary>
        /// 判断焊工下管径是否超过限值
        /// </summary>
        /// <param name="projectId">项目Id</param>
        /// <param name="welderId">焊工Id</param>
        /// <param name="jotDate">焊口日期</param>
        public static bool GetWelderLimitDN(string projectId, string welderId, DateTime jotDate)
        {
            // The daily limit of 60 is applied to the summed done diameter, and the result is true
            // when the total reaches or exceeds it.
            int limit = 60;
            // Joins joints to their daily report to get the weld date, then sums JOT_DoneDin over
            // the project's joints welded on exactly jotDate where the welder is the root or the
            // cap welder. A joint where the welder is both is counted once. For example, joints of
            // 25 and 40 give 65, which is at least 60, so the result is true.
            var q = Funs.DB.HJGL_PW_JointInfo.Join(Funs.DB.HJGL_BO_WeldReportMain, x => x.DReportID, y => y.DReportID, (x, y) => new { x, y }).Where(z => z.x.ProjectId == projectId && z.y.JOT_WeldDate == jotDate && (welderId == z.x.JOT_FloorWelder || welderId == z.x.JOT_CellWelder)).Select(g=>g.x).Sum(h=>h.JOT_DoneDin);
            // The date match is an exact DateTime equality, so jotDate must carry the same time
            // part as the stored weld date. When no joint matches, the nullable sum is null and
            // this comparison is false.
            if (q >= limit)
            {
                return true;
            }
            return false;
        }
        #endregion


        #region 获取焊工下管径
        /// <summary>
        ///判断焊工下管径
        /// </summary>
        /// <param name="projectId">项目Id</param>
        /// <param name="welderId">焊工Id</param>
        /// <param name="jotDate">焊口日期</param>
        public static decimal? GetWelderDN(string projectId, string welderId, DateTime jotDate)
        {
            // Same join and filter as GetWelderLimitDN, returning the raw total instead. It can be
            // null when the welder has no matching joints that day, so callers must handle null as
            // well as 0.
            var q = Funs.DB.HJGL_PW_JointInfo.Join(Funs.DB.HJGL_BO_WeldReportMain, x => x.DReportID, y => y.DReportID, (x, y) => new { x, y}).Where(z => z.x.ProjectId == projectId && z.y.JOT_WeldDate == jotDate && (welderId == z.x.JOT_FloorWelder || welderId == z.x.JOT_CellWelder)).Select(g => g.x).Sum(h => h.JOT_DoneDin);
            return q;
        }
        #endregion


        /// <summary>
        /// 获取热处理类型列表
        /// </summary>
        public static List<Model.HandleStep> GetProessTypes()
        {
            // Builds the fixed list of five heat-treatment step codes, "1" to "5", with their
            // names. ConvertProessTypes looks names up in this list.
            List<Model.HandleStep> HandleSteps = new List<HandleStep>();
            Model.HandleStep Handle1 = new Model.HandleStep();
            Handle1.Id = "1";
            Handle1.Name = "预热";
            HandleSteps.Add(Handle1);

            Model.HandleStep Handle2 = new Model.HandleStep();
            Handle2.Id = "2";
            Handle2.Name = "消氢";
            HandleSteps.Add(Handle2);

            Model.HandleStep Handle3 = new Model.HandleStep();
            Handle3.Id = "3";
            Handle3.Name = "后热";
            HandleSteps.Add(Handle3);

            Model.HandleStep Handle4 = new Model.HandleStep();
            Handle4.Id = "4";
            Handle4.Name = "消应力热处理";
            HandleSteps.Add(Handle4);

            Model.HandleStep Handle5 = new Model.HandleStep();
            Handle5.Id = "5";
            Handle5.Name = "稳定化处理";
            HandleSteps.Add(Handle5);

            return HandleSteps;
        }
        
        /// <summary>
        /// 转换处理类型
        /// </summary>
        /// <param name="proessTypes">处理类型</param>
        public static string ConvertProessTypes(string proessTypes)
        {
            string values = string.Empty;
            // The input is a '|'-separated list of step ids, and empty pieces from leading,
            // trailing or doubled separators are skipped. For example, "|1|3|" splits into "",
            // "1", "3", "" and returns the names of steps 1 and 3 joined by a comma.
            string[] combox = proessTypes.Split('|');
            for (int i = 0; i < combox.Length; i++)
            {
                string s = combox[i];
                if (!string.IsNullOrEmpty(s))
                {
                    // First throws when a piece is not one of the ids "1" to "5", so the input may
                    // contain only those codes. The list is rebuilt on every lookup.
                    values += GetProessTypes().First(x => x.Id == s).Name + ",";
                }
            }
            if (!string.IsNullOrEmpty(values))
            {
                // Drops the trailing comma. An input with no ids returns an empty string.
                values = values.Substring(0, values.LastIndexOf(","));
            }
            return values;
        }

        /// <summary>
        /// 根据id拼接管线号
        /// </summary>
        /// <param name="jotIdList">焊口ID列表</param>
        public static string ConvertJointCodeString(string jotIdList)
        {
            string values = string.Empty;
            // Turns a comma-separated list of joint ids into their joint numbers in the same
            // order, skipping empty pieces. Each non-empty id must exist, because the looked-up
            // joint is dereferenced. For example, "a,,b" gives the number of a, a comma, then the
            // number of b.
            string[] jotIdArry = jotIdList.Split(',');
            foreach (var item in jotIdArry)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    values += GetJointInfoByJotID(item).JOT_JointNo + ",";
                }
            }
            if (!string.IsNullOrEmpty(values))
            {
                values = values.Substring(0, values.LastIndexOf(","));
            }
            return values;
        }

        /// <summary>
        /// Finds a joint by number within one pipeline and project, the same scope that
        /// IsExistJointInfoCode uses for uniqueness. Returns null when there is no match.
        /// </summary>
        public static Model.HJGL_PW_JointInfo GetJointInfoByJointNoAndIsoId(string jointNo, string isoId, string projectId)
        {
            return Funs.DB.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_JointNo == jointNo && e.ISO_ID == isoId && e.ProjectId==projectId);
        }
    }
}
