/*
 * Manages the work areas of a project: lookups by id, code, name and installation, counts by id
 * and unit, lists sorted by code, and add, update and delete writing through the db property. A
 * work area links a project, unit, installation and supervisor unit. IsExistWorkAreaCode treats
 * its code as taken only within the same project and installation. AddWorkArea generates the key
 * itself. updateWorkArea and DeleteWorkArea do nothing when the id is not found, instead of
 * throwing.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace BLL
{
    /// <summary>
    /// 施工区域方法
    /// </summary>
    public static class Project_WorkAreaService
    {
        /// <summary>
        /// Add, update and delete submit through Funs.DB, read on each call like the lookups.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }

        /// <summary>
        /// 根据施工区域ID获取一个施工区域档案
        /// </summary>
        /// <param name="workAreaId"></param>
        /// <returns></returns>
        public static Model.Project_WorkArea getWorkAreaByWorkAreaId(string workAreaId)
        {
            // Null when no row has this id.
            return Funs.DB.Project_WorkArea.FirstOrDefault(e => e.WorkAreaId == workAreaId);
        }

        /// <summary>
        /// 判定施工区域是否已存在
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="workAreaCode"></param>
        /// <param name="workAreaId"></param>
        /// <param name="installationId"></param>
        /// <returns></returns>
        public static bool IsExistWorkAreaCode(string projectId, string workAreaCode, string workAreaId,string installationId)
        {
            Model.Project_WorkArea table = Funs.DB.Project_WorkArea.FirstOrDefault(x => x.ProjectId == projectId && x.WorkAreaCode == workAreaCode && x.InstallationId == installationId && x.WorkAreaId != workAreaId);
            if (table != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 增加一个施工区域档案
        /// </summary>
        /// <param name="workArea"></param>
        public static void AddWorkArea(Model.Project_WorkArea workArea)
        {
            // The key comes from SQLHelper.GetNewID, so any WorkAreaId on the argument is ignored,
            // and the new id is not written back to it.
            var newWorkAreaId = SQLHelper.GetNewID(typeof(Model.Project_WorkArea));
            Model.Project_WorkArea newWorkArea = new Model.Project_WorkArea();
            newWorkArea.WorkAreaId = newWorkAreaId;
            newWorkArea.WorkAreaCode = workArea.WorkAreaCode;
            newWorkArea.UnitId = workArea.UnitId;
            newWorkArea.InstallationId = workArea.InstallationId;
            newWorkArea.ProjectId = workArea.ProjectId;
            newWorkArea.Def = workArea.Def;
            newWorkArea.WorkAreaName = workArea.WorkAreaName;
            newWorkArea.SupervisorUnitId = workArea.SupervisorUnitId;
            db.Project_WorkArea.InsertOnSubmit(newWorkArea);
            // SubmitChanges commits the new row at once, and a database error surfaces from this
            // call.
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新施工区域档案
        /// </summary>
        /// <param name="workArea"></param>
        public static void updateWorkArea(Model.Project_WorkArea workArea)
        {
            // An unknown id leaves the table unchanged and raises no error, so the caller cannot
            // tell from this method whether a row was updated.
            Model.Project_WorkArea newWorkArea = db.Project_WorkArea.FirstOrDefault(e => e.WorkAreaId == workArea.WorkAreaId);
            if (newWorkArea != null)
            {
                // Every listed field is overwritten, nulls included, so the argument must carry
                // the whole record.
                newWorkArea.InstallationId = workArea.InstallationId;
                newWorkArea.WorkAreaCode = workArea.WorkAreaCode;
                newWorkArea.UnitId = workArea.UnitId;
                newWorkArea.WorkAreaId = workArea.WorkAreaId;
                newWorkArea.ProjectId = workArea.ProjectId;
                newWorkArea.Def = workArea.Def;
                newWorkArea.WorkAreaName = workArea.WorkAreaName;
                newWorkArea.SupervisorUnitId = workArea.SupervisorUnitId;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除施工区域档案
        /// </summary>
        /// <param name="workAreaId"></param>
        public static void DeleteWorkArea(string workAreaId)
        {
            // As in the update, a missing id is ignored instead of raising an exception.
            Model.Project_WorkArea table = db.Project_WorkArea.FirstOrDefault(e => e.WorkAreaId == workAreaId);
            if (table != null)
            {
                db.Project_WorkArea.DeleteOnSubmit(table);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据施工区域ID返回施工区域的数量
        /// </summary>
        /// <param name="WorkAreaId"></param>
        /// <returns></returns>
        public static int GeWorkAreaCountByWorkAreaId(string WorkAreaId)
        {
            // Matching rows are loaded into memory and counted there, so the result is the number
            // of rows carrying this id.
            return Funs.DB.Project_WorkArea.Where(x => x.WorkAreaId == WorkAreaId).ToList().Count();
        }

        /// <summary>
        /// 获取单位的数据数
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static int GetWorkAreaCountByUnitId(string unitId)
        {
            // No project filter is applied, so the count covers the unit's areas in every project.
            return Funs.DB.Project_WorkArea.Where(x => x.UnitId == unitId).ToList().Count();
        }

        /// <summary>
        /// 根据施工区域编码获取施工区域对象
        /// </summary>
        /// <param name="workAreaCode"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.Project_WorkArea GetWorkAreaByWorkAreaCode(string workAreaCode, string projectId)
        {
            // IsExistWorkAreaCode allows the same code under different installations of one
            // project, so several rows can match here. With no ordering, which of them comes back
            // is not fixed.
            return Funs.DB.Project_WorkArea.FirstOrDefault(x => x.WorkAreaCode == workAreaCode && x.ProjectId == projectId);
        }

        /// <summary>
        /// 根据施工区域名称获取施工区域
        /// </summary>
        /// <param name="workAreaName"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static Model.Project_WorkArea GetWorkAreaByWorkAreaName(string workAreaName, string projectId)
        {
            // Names are not checked for uniqueness in this class, so the first matching row is
            // returned, or null.
            return Funs.DB.Project_WorkArea.FirstOrDefault(x => x.WorkAreaName == workAreaName && x.ProjectId == projectId);
        }

        /// <summary>
        /// 根据装置ID获取施工区域对象
        /// </summary>
        /// <param name="installationId"></param>
        /// <returns></returns>
        public static Model.Project_WorkArea GetWorkAreaByInstallationId(string installationId)
        {
            // Not limited to a project or unit; when several areas share the installation, any one
            // of them may be returned.
            return Funs.DB.Project_WorkArea.FirstOrDefault(x => x.InstallationId == installationId);
        }

        /// <summary>
        /// 获取单位下施工区域
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static List<Model.Project_WorkArea> GetWorkAreaListByUnit(string projectId, string unitId)
        {
            // Codes are sorted as text, so "10" comes before "9".
            return Funs.DB.Project_WorkArea.Where(x => x.UnitId == unitId && x.ProjectId == projectId).OrderBy(x => x.WorkAreaCode).ToList();
        }

        /// <summary>
        /// 获取项目下施工区域
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Project_WorkArea> GetWorkAreaList(string projectId)
        {
            return Funs.DB.Project_WorkArea.Where(x => x.ProjectId == projectId).OrderBy(x => x.WorkAreaCode).ToList();
        }

        /// <summary>
        /// 获取全部施工区域
        /// </summary>
        /// <returns></returns>
        public static List<Model.Project_WorkArea> GetWorkAreaList()
        {
            // Areas of all projects together, sorted by code.
            return Funs.DB.Project_WorkArea.OrderBy(x => x.WorkAreaCode).ToList();
        }

        /// <summary>
        /// 获取装置下施工区域
        /// </summary>
        /// <param name="installationId"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static List<Model.Project_WorkArea> GetWorkAreaListByInstallationIdUnitId(string installationId, string unitId)
        {
            // No project filter is applied; the installation and unit ids alone select the rows.
            return Funs.DB.Project_WorkArea.Where(x => x.InstallationId == installationId && x.UnitId == unitId).OrderBy(x => x.WorkAreaCode).ToList();
        }
    }
}
