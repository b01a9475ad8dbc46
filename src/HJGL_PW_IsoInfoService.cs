/*
 * Reads, checks, inserts, updates and deletes pipeline (segment) rows in the HJGL_PW_IsoInfo table
 * through the LINQ to SQL context returned by Funs.DB. Each method looks up rows by ISO_ID, by
 * number within a project, or by a lookup key. Writes are staged on one context object and sent
 * with a single SubmitChanges call. Deleting a pipeline also removes its HJGL_PW_JointInfo rows,
 * and the count methods report how many pipelines still point at a given unit, SER_ID, BAW_ID,
 * STE_ID or pipe class key.
 */
using System;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 管线(分段)信息
    /// </summary>
    public static class HJGL_PW_IsoInfoService
    {
        /// <summary>
        /// 根据管线(分段)信息主键查询管线(分段)信息
        /// </summary>
        /// <param name="isoInfoId">管线(分段)信息主键</param>
        /// <returns>管线(分段)信息</returns>
        public static Model.HJGL_PW_IsoInfo GetIsoInfoByIsoInfoId(string isoInfoId)
        {
            // Returns the first row whose ISO_ID matches, or null when no row matches.
            return Funs.DB.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_ID == isoInfoId);
        }

        /// <summary>
        /// 根据管线(分段)编号判断管线(分段)信息是否已存在
        /// </summary>
        /// <param name="isoNo">管线(分段)编号</param>
        /// <param name="projectId">项目Id</param>
        /// <param name="ISO_ID">管线ID</param>
        /// <returns>true/false</returns>
        public static bool IsExistIsoInfoCode(string isoNo, string projectId, string ISO_ID)
        {
            var db = Funs.DB;
            // The ISO_ID filter leaves out the record being edited, so saving a pipeline under its
            // own unchanged number is not reported as a duplicate. For example, if row A holds
            // number 1001 in project P, passing (1001, P, A) gives false and passing (1001, P, B)
            // gives true.
            var isoInfo = db.HJGL_PW_IsoInfo.FirstOrDefault(x => x.ISO_IsoNo == isoNo && x.ProjectId == projectId && x.ISO_ID != ISO_ID);
            // Only the existence of a match is used; the row itself is discarded.
            if (isoInfo != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 增加管线(分段)信息
        /// </summary>
        /// <param name="isoInfo">管线(分段)信息实体</param>
        public static void AddIsoInfo(Model.HJGL_PW_IsoInfo isoInfo)
        {
            // The context is kept in a local so the insert and SubmitChanges act on the same
            // context object.
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is filled from the caller's object, so the caller's instance is never
            // attached to this context. ISO_ID is copied as given, which means the caller must set
            // the key before calling.
            Model.HJGL_PW_IsoInfo newIsoInfo = new Model.HJGL_PW_IsoInfo
            {
                ISO_ID = isoInfo.ISO_ID,
                ProjectId = isoInfo.ProjectId,
                BSU_ID = isoInfo.BSU_ID,
                SER_ID = isoInfo.SER_ID,
                BAW_ID = isoInfo.BAW_ID,
                ISO_IsoNo = isoInfo.ISO_IsoNo,
                ISO_TotalDin = isoInfo.ISO_TotalDin,
                ISO_Paint = isoInfo.ISO_Paint,
                ISO_Insulator = isoInfo.ISO_Insulator,
                STE_ID = isoInfo.STE_ID,
                ISO_Executive = isoInfo.ISO_Executive,
                ISO_Dia = isoInfo.ISO_Dia,
                ISO_Sch = isoInfo.ISO_Sch,
                ISO_Modifier = isoInfo.ISO_Modifier,
                ISO_ModifyDate = isoInfo.ISO_ModifyDate,
                ISO_Creator = isoInfo.ISO_Creator,
                ISO_CreateDate = isoInfo.ISO_CreateDate,
                ISO_DesignPress = isoInfo.ISO_DesignPress,
                ISO_DesignTemperature = isoInfo.ISO_DesignTemperature,
                ISO_TestPress = isoInfo.ISO_TestPress,
                ISO_TestTemperature = isoInfo.ISO_TestTemperature,
                ISC_ID = isoInfo.ISC_ID,
                ISO_Remark = isoInfo.ISO_Remark,
                MaterialStandardId = isoInfo.MaterialStandardId,
                PressureTestPackageNo = isoInfo.PressureTestPackageNo,
                OperatingPressure = isoInfo.OperatingPressure,
                OperatingTemperature = isoInfo.OperatingTemperature,
                PipeLineClass = isoInfo.PipeLineClass,
                PipeLineLength = isoInfo.PipeLineLength,
                LeakageTest = isoInfo.LeakageTest,
                TestCategoryNum = isoInfo.TestCategoryNum,
                IsHot = isoInfo.IsHot,
                IsHotType = isoInfo.IsHotType,
                Joty_B_Rate = isoInfo.Joty_B_Rate,
                Joty_C_Rate = isoInfo.Joty_C_Rate,
                Joty_D_Rate = isoInfo.Joty_D_Rate,
                Joty_B_Level = isoInfo.Joty_B_Level,
                Joty_C_Level = isoInfo.Joty_C_Level,
                Joty_D_Level = isoInfo.Joty_D_Level,
                Specification = isoInfo.Specification
            };
            // InsertOnSubmit only stages the row; nothing reaches the database until SubmitChanges
            // on the next line.
            db.HJGL_PW_IsoInfo.InsertOnSubmit(newIsoInfo);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改管线(分段)信息
        /// </summary>
        /// <param name="isoInfo">管线(分段)信息实体</param>
        public static void UpdateIsoInfo(Model.HJGL_PW_IsoInfo isoInfo)
        {
            // The lookup and SubmitChanges must use this one context, because only the entity it
            // tracks has its changes written.
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_IsoInfo newIsoInfo = db.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_ID == isoInfo.ISO_ID);
            // When no row has this ISO_ID, the method returns without saving anything and without
            // reporting an error.
            if (newIsoInfo != null)
            {
                // ISO_ID and ProjectId are never reassigned, so an update cannot move a row to
                // another key or project. Every other listed field is overwritten with the
                // caller's value, even when that value is null.
                newIsoInfo.BSU_ID = isoInfo.BSU_ID;
                newIsoInfo.SER_ID = isoInfo.SER_ID;
                newIsoInfo.BAW_ID = isoInfo.BAW_ID;
                newIsoInfo.ISO_IsoNo = isoInfo.ISO_IsoNo;
                newIsoInfo.ISO_TotalDin = isoInfo.ISO_TotalDin;
                newIsoInfo.ISO_Paint = isoInfo.ISO_Paint;
                newIsoInfo.ISO_Insulator = isoInfo.ISO_Insulator;
                newIsoInfo.STE_ID = isoInfo.STE_ID;
                newIsoInfo.ISO_Executive = isoInfo.ISO_Executive;
                newIsoInfo.ISO_Dia = isoInfo.ISO_Dia;
                newIsoInfo.ISO_Sch = isoInfo.ISO_Sch;
                newIsoInfo.ISO_Modifier = isoInfo.ISO_Modifier;
                newIsoInfo.ISO_ModifyDate = isoInfo.ISO_ModifyDate;
                // Creator and creation date are overwritten as well, so the caller must pass the
                // stored values or they are lost.
                newIsoInfo.ISO_Creator = isoInfo.ISO_Creator;
                newIsoInfo.ISO_CreateDate = isoInfo.ISO_CreateDate;
                newIsoInfo.ISO_DesignPress = isoInfo.ISO_DesignPress;
                newIsoInfo.ISO_DesignTemperature = isoInfo.ISO_DesignTemperature;
                newIsoInfo.ISO_TestPress = isoInfo.ISO_TestPress;
                newIsoInfo.ISO_TestTemperature = isoInfo.ISO_TestTemperature;
                newIsoInfo.ISC_ID = isoInfo.ISC_ID;
                newIsoInfo.ISO_Remark = isoInfo.ISO_Remark;
                newIsoInfo.MaterialStandardId = isoInfo.MaterialStandardId;
                newIsoInfo.PressureTestPackageNo = isoInfo.PressureTestPackageNo;
                newIsoInfo.OperatingPressure = isoInfo.OperatingPressure;
                newIsoInfo.OperatingTemperature = isoInfo.OperatingTemperature;
                newIsoInfo.PipeLineClass = isoInfo.PipeLineClass;
                newIsoInfo.PipeLineLength = isoInfo.PipeLineLength;
                newIsoInfo.LeakageTest = isoInfo.LeakageTest;
                newIsoInfo.TestCategoryNum = isoInfo.TestCategoryNum;
                newIsoInfo.IsHot = isoInfo.IsHot;
                newIsoInfo.IsHotType = isoInfo.IsHotType;
                newIsoInfo.Specification = isoInfo.Specification;
                newIsoInfo.Joty_B_Rate = isoInfo.Joty_B_Rate;
                newIsoInfo.Joty_C_Rate = isoInfo.Joty_C_Rate;
                newIsoInfo.Joty_D_Rate = isoInfo.Joty_D_Rate;
                newIsoInfo.Joty_B_Level = isoInfo.Joty_B_Level;
                newIsoInfo.Joty_C_Level = isoInfo.Joty_C_Level;
                newIsoInfo.Joty_D_Level = isoInfo.Joty_D_Level;
                // One SubmitChanges call writes all of the assigned fields together.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 修改管线信息
        /// </summary>
        /// <param name="isoInfo">管线信息实体</param>
        public static void UpdateExportIso(Model.HJGL_PW_IsoInfo isoInfo)
        {
            // Unlike UpdateIsoInfo, this method changes only the eight fields below and leaves
            // every other column as stored.
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_PW_IsoInfo newIsoInfo = db.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_ID == isoInfo.ISO_ID);
            // A missing ISO_ID is ignored in the same way as in UpdateIsoInfo.
            if (newIsoInfo != null)
            {
                newIsoInfo.STE_ID = isoInfo.STE_ID;
                newIsoInfo.ISO_Dia = isoInfo.ISO_Dia;
                newIsoInfo.ISO_Sch = isoInfo.ISO_Sch;
                newIsoInfo.ISO_TestPress = isoInfo.ISO_TestPress;
                newIsoInfo.SER_ID = isoInfo.SER_ID;
                newIsoInfo.ISO_DesignTemperature = isoInfo.ISO_DesignTemperature;
                newIsoInfo.ISO_DesignPress = isoInfo.ISO_DesignPress;
                newIsoInfo.ISC_ID = isoInfo.ISC_ID;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除管线(分段)信息
        /// </summary>
        /// <param name="isoInfoId">管线(分段)信息主键</param>
        public static void DeleteIsoInfo(string isoInfoId)
        {
            Model.SGGLDB db = Funs.DB;
            // The pipeline row and its joints are both read through the same context, so both
            // deletes go out in one submit.
            Model.HJGL_PW_IsoInfo isoInfo = db.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_ID == isoInfoId);
            // This query is deferred. It runs only when DeleteAllOnSubmit enumerates it inside the
            // null check.
            var joint = db.HJGL_PW_JointInfo.Where(e => e.ISO_ID == isoInfoId);
            // When the pipeline row is absent, nothing is deleted, including any joint rows that
            // carry this ISO_ID.
            if (isoInfo != null)
            {
                // Joints are staged before the pipeline row that they reference.
                db.HJGL_PW_JointInfo.DeleteAllOnSubmit(joint);
                db.HJGL_PW_IsoInfo.DeleteOnSubmit(isoInfo);
                // SubmitChanges sends both deletes together. LINQ to SQL wraps them in a
                // transaction when none is open, so a failure leaves neither delete applied.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据单位工程主键查询管线(分段)信息数量
        /// </summary>
        /// <param name="unitId">单位工程主键</param>
        /// <returns>管线(分段)信息数量</returns>
        public static int GetIsoInfoByUnitId(string unitId)
        {
            // ToList loads every matching row into memory before counting, so the cost grows with
            // the number of pipelines in the unit. A nonzero result means rows still reference
            // this unit.
            return Funs.DB.HJGL_PW_IsoInfo.Where(x => x.BSU_ID == unitId).ToList().Count();
        }

        /// <summary>
        /// 根据SER_ID查询管线(分段)信息数量
        /// </summary>
        /// <param name="serId">SER_ID</param>
        /// <returns>管线(分段)信息数量</returns>
        public static int GetIsoInfoBySerID(string serId)
        {
            // This uses the same load-then-count pattern, keyed on SER_ID. A result of zero means
            // no pipeline uses this value.
            return Funs.DB.HJGL_PW_IsoInfo.Where(x => x.SER_ID == serId).ToList().Count();
        }

        /// <summary>
        /// 根据BAW_ID查询管线(分段)信息数量
        /// </summary>
        /// <param name="bawId">BAW_ID</param>
        /// <returns>管线(分段)信息数量</returns>
        public static int GetIsoInfoByBawId(string bawId)
        {
            // This uses the same load-then-count pattern, keyed on BAW_ID.
            return Funs.DB.HJGL_PW_IsoInfo.Where(x => x.BAW_ID == bawId).ToList().Count();
        }

        /// <summary>
        /// 根据STE_ID查询管线(分段)信息数量
        /// </summary>
        /// <param name="steId">STE_ID</param>
        /// <returns>管线(分段)信息数量</returns>
        public static int GetIsoInfoBySteId(string steId)
        {
            // This uses the same load-then-count pattern, keyed on STE_ID.
            return Funs.DB.HJGL_PW_IsoInfo.Where(x => x.STE_ID == steId).ToList().Count();
        }

        /// <summary>
        /// 根据管道等级主键查询管线(分段)信息数量
        /// </summary>
        /// <param name="iscId">管道等级主键</param>
        /// <returns>管线(分段)信息数量</returns>
        public static int GetIsoInfoByISCID(string iscId)
        {
            // This uses the same load-then-count pattern, keyed on ISC_ID, the pipe class key.
            return Funs.DB.HJGL_PW_IsoInfo.Where(x => x.ISC_ID == iscId).ToList().Count();
        }

        /// <summary>
        /// 根据管线(分段)编号和项目Id查询管线(分段)信息
        /// </summary>
        /// <param name="isoNo">管线(分段)编号</param>
        /// <param name="projectId">项目Id</param>
        /// <returns>管线(分段)信息实体</returns>
        public static Model.HJGL_PW_IsoInfo GetIsoInfoByIsoNo(string isoNo, string projectId)
        {
            // Unlike IsExistIsoInfoCode, this lookup excludes no ISO_ID, so it can return the
            // record being edited. If duplicates exist, only the first match is returned, and null
            // is returned when nothing matches.
            return Funs.DB.HJGL_PW_IsoInfo.FirstOrDefault(e => e.ISO_IsoNo==isoNo && e.ProjectId== projectId);
        }
    }
}
