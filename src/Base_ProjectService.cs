/*
 * Reads, creates, updates and deletes Base_Project rows through the data context returned by
 * Funs.DB, and builds the project lists a user can choose from. Most list methods follow one
 * pattern: a fixed user id gets every project of the given ProjectSoft sorted in the query, while
 * any other user gets only projects joined to a Project_User row with that user id. In that second
 * case duplicates are removed and the list is usually sorted by ProjectCode descending in memory.
 * Variants add an open or closed filter, return lighter output types, or attach a count of
 * unprinted trust items. GetStrProjectIds and GetStrOnProjectIds turn those lists into
 * comma-terminated id strings. DeleteProject removes rows keyed by the project before the project
 * row itself, inside one transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using System;

namespace BLL
{
    /// <summary>
    /// 用户项目权限设置
    /// </summary>
    public static class Base_ProjectService
    {
        /// <summary>
        /// Returns whatever Funs.DB returns at each read; the methods below call Funs.DB directly
        /// rather than going through this property.
        /// </summary>
        public static SGGLDB db { get { return Funs.DB; } }

        #region 获取项目信息
        /// <summary>
        /// 根据项目ID获取项目信息
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <returns>项目</returns>
        public static Model.Base_Project GetProjectByProjectId(string projectId)
        {
            // Returns null when no row has this id, so callers must check before using the result.
            return Funs.DB.Base_Project.FirstOrDefault(e => e.ProjectId == projectId);
        }

        /// <summary>
        /// 获取项目信息列表
        /// </summary>
        /// <returns>项目信息列表</returns>
        public static List<Model.Base_Project> GetProjectByTestStandardId(string testStandardId)
        {
            // No user, ProjectSoft or open/closed filter and no ordering; an id that matches no
            // project gives an empty list, not null.
            return Funs.DB.Base_Project.Where(x => x.TestStandardId == testStandardId).ToList();
        }

        /// <summary>
        /// 根据项目ID获取项目代号
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <returns>项目代号</returns>
        public static string GetProjectCode(string projectId)
        {
            // Same lookup as GetProjectByProjectId, repeated here so only the code is returned.
            Model.Base_Project project = Funs.DB.Base_Project.FirstOrDefault(e => e.ProjectId == projectId);
            if (project == null)
            {
                // An unknown id gives an empty string instead of null, so callers can display or
                // concatenate the result directly; a found project whose ProjectCode is null still
                // returns null.
                return "";
            }
            else
            {
                return project.ProjectCode;
            }
        }

        /// <summary>
        /// 根据项目ID获取项目简称
        /// </summary>
        /// <param name="projectId">项目ID</param>
        /// <returns>项目简称</returns>
        public static string GetProjectName(string projectId)
        {
            // The value returned below is the ShortName column, not ProjectName.
            Model.Base_Project project = Funs.DB.Base_Project.FirstOrDefault(e => e.ProjectId == projectId);
            if (project == null)
            {
                // As in GetProjectCode, a missing project yields an empty string rather than null.
                return "";
            }
            else
            {
                return project.ShortName;
            }
        }

        /// <summary>
        /// 根据施工号判断是否已经存在
        /// </summary>
        /// <param name="projectId">项目编Id</param>
        /// <param name="projectCode">工程代号</param>
        /// <returns>存在返回true</returns>
        public static bool IsExistProjectCode(string projectId, string projectCode, string projectSoft)
        {
            bool isTrue = false;
            // Counts other projects, meaning those with a different id, that share both the
            // ProjectSoft and the code. Example: when editing project A and keeping code "P01", A
            // itself is excluded, so the result is false unless another project in the same
            // ProjectSoft also uses "P01". The same code under a different ProjectSoft is not
            // counted.
            int q = (from x in Funs.DB.Base_Project where x.ProjectSoft == projectSoft && x.ProjectCode == projectCode && x.ProjectId != projectId select x).Count();
            if (q > 0)
            {
                isTrue = true;
            }
            return isTrue;
        }
        #endregion

        #region 项目
        /// <summary>
        /// 添加项目信息
        /// </summary>
        /// <param name="project">项目</param>
        public static void AddProject(Model.Base_Project project)
        {
            Model.SGGLDB context = Funs.DB;
            // The listed fields are copied onto a fresh entity, so the caller's object is not
            // attached to the context. ProjectId must already be set by the caller, because
            // nothing here generates it.
            Model.Base_Project newProject = new Model.Base_Project();
            newProject.ProjectId = project.ProjectId;
            newProject.ProjectCode = project.ProjectCode;
            newProject.ProjectName = project.ProjectName;
            newProject.ShortName = project.ShortName;
            newProject.StartDate = project.StartDate;
            newProject.EndDate = project.EndDate;
            newProject.ProjectPrincipal = project.ProjectPrincipal;
            newProject.TechnicalPrincipal = project.TechnicalPrincipal;
            newProject.SecurePrincipal = project.SecurePrincipal;
            newProject.ProjectManager = project.ProjectManager;
            newProject.Remark = project.Remark;
            newProject.IsClosed = project.IsClosed;
            newProject.TestEngineeringCode = project.TestEngineeringCode;
            newProject.CreateManId = project.CreateManId;
            newProject.ProjectSoft = project.ProjectSoft;
            newProject.CheckUnitId = project.CheckUnitId;
            newProject.WatchUnit = project.WatchUnit;
            newProject.TestStandardId = project.TestStandardId;
            newProject.EquipmentName = project.EquipmentName;
            newProject.TagNum = project.TagNum;
            newProject.ProductNum = project.ProductNum;
            newProject.BodyMaterial = project.BodyMaterial;
            context.Base_Project.InsertOnSubmit(newProject);
            // The insert is submitted at once, so the row is in the database when the method
            // returns.
            context.SubmitChanges();
        }

        /// <summary>
        /// 更新项目信息
        /// </summary>
        /// <param name="project">项目</param>
        public static void UpdateProject(Model.Base_Project project)
        {
            Model.SGGLDB context = Funs.DB;
            // First throws InvalidOperationException when no project has this id, unlike the
            // FirstOrDefault lookups elsewhere in this class. ProjectId is used only to find the
            // row and is never overwritten.
            Model.Base_Project newProject = context.Base_Project.First(e => e.ProjectId == project.ProjectId);
            newProject.ProjectCode = project.ProjectCode;
            newProject.ProjectName = project.ProjectName;
            newProject.ShortName = project.ShortName;
            newProject.StartDate = project.StartDate;
            newProject.EndDate = project.EndDate;
            newProject.ProjectPrincipal = project.ProjectPrincipal;
            newProject.TechnicalPrincipal = project.TechnicalPrincipal;
            newProject.SecurePrincipal = project.SecurePrincipal;
            newProject.ProjectManager = project.ProjectManager;
            newProject.Remark = project.Remark;
            newProject.IsClosed = project.IsClosed;
            newProject.TestEngineeringCode = project.TestEngineeringCode;
            newProject.CreateManId = project.CreateManId;
            newProject.ProjectSoft = project.ProjectSoft;
            newProject.CheckUnitId = project.CheckUnitId;
            newProject.WatchUnit = project.WatchUnit;
            newProject.TestStandardId = project.TestStandardId;
            newProject.EquipmentName = project.EquipmentName;
            newProject.TagNum = project.TagNum;
            newProject.ProductNum = project.ProductNum;
            newProject.BodyMaterial = project.BodyMaterial;
            // Only the fields assigned above are written. The loaded entity is tracked by the
            // context, so SubmitChanges sends the changed columns without an explicit attach.
            context.SubmitChanges();
        }

        /// <summary>
        /// 根据项目编Id删除一个项目信息
        /// </summary>
        /// <param name="projectId"></param>
        public static void DeleteProject(string projectId)
        {
            Model.SGGLDB context = Funs.DB;
            Model.Base_Project project = context.Base_Project.FirstOrDefault(e => e.ProjectId == projectId);
            // An unknown id makes the whole method a no-op, with no exception.
            if (project != null)
            {
                // Each dependent set is a deferred query. Count() runs its own count query and
                // DeleteAllOnSubmit only queues deletes, so nothing is removed until SubmitChanges
                // runs inside the transaction below. Tables not listed in this block are left
                // untouched.
                var projectRoleButtonPower = from x in context.Project_RoleButtonPower where x.ProjectId == projectId select x;
                if (projectRoleButtonPower.Count() > 0)
                {
                    context.Project_RoleButtonPower.DeleteAllOnSubmit(projectRoleButtonPower);
                }
                var projectRolePower = from x in context.Project_RolePower where x.ProjectId == projectId select x;
                if (projectRolePower.Count() > 0)
                {
                    context.Project_RolePower.DeleteAllOnSubmit(projectRolePower);
                }
                var reportServer = from x in context.Common_ReportServer where x.ProjectId == projectId select x;
                if (reportServer.Count() > 0)
                {
                    context.Common_ReportServer.DeleteAllOnSubmit(reportServer);
                }
                var projectSysSet = from x in context.Project_Sys_Set where x.ProjectId == projectId select x;
                if (projectSysSet.Count() > 0)
                {
                    context.Project_Sys_Set.DeleteAllOnSubmit(projectSysSet);
                }
                var projectUnit = from x in context.Project_Unit
                                  where x.ProjectId == projectId
                                  select x;
                if (projectUnit.Count() > 0)
                {
                    context.Project_Unit.DeleteAllOnSubmit(projectUnit);
                }
                var projectUser = from x in context.Project_User
                                  where x.ProjectId == projectId
                                  select x;
                if (projectUser.Count() > 0)
                {
                    context.Project_User.DeleteAllOnSubmit(projectUser);
                }
                // Rows keyed by this project id are removed in a first SubmitChanges, and the
                // project row only in a second, both in one transaction: if the second submit
                // fails, the permissions, settings, units and users are kept with the project row.
                context.Connection.Open();
                // Assigning the new transaction to context.Transaction makes both SubmitChanges
                // calls below run inside it on the connection opened just above.
                context.Transaction = context.Connection.BeginTransaction();
                try
                {
                    // This first submit sends only the queued deletes of dependent rows, because
                    // the project row has not been queued yet.
                    context.SubmitChanges();
                    context.Base_Project.DeleteOnSubmit(project);
                    // The project row is queued and submitted only after its dependent rows are
                    // gone.
                    context.SubmitChanges();
                    // Commit is reached only when both submits succeed; an exception from either
                    // submit skips it and propagates to the caller.
                    context.Transaction.Commit();
                }
                finally
                {
                    // Clearing Transaction stops later SubmitChanges calls on this same context
                    // from using a finished or abandoned transaction. Closing the connection
                    // matches the Open call above.
                    context.Transaction = null;
                    context.Connection.Close();
                }
            }
        }

        /// <summary>
        /// 根据UserID获取项目列表
        /// </summary>
        /// <returns>项目列表</returns>
        public static List<Model.Base_Project> GetProjectListByUserId(string userId,string projectSoft)
        {
            //admin
            if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")
            {
                // For this fixed id, sorting is done in SQL and no Project_User row is needed.
                var pro = (from x in Funs.DB.Base_Project where x.ProjectSoft == projectSoft orderby x.ProjectCode descending select x).ToList();
                return pro;
            }
            else
            {
                // The join yields one row per matching Project_User row, so Distinct collapses a
                // project the user is linked to more than once.
                var pro = (from x in Funs.DB.Base_Project
                           join y in Funs.DB.Project_User
                           on x.ProjectId equals y.ProjectId
                           where y.UserId == userId && x.ProjectSoft == projectSoft
                           select x).Distinct().ToList();
                // Sorting happens in memory after Distinct. Example: codes "P02", "P10", "P01"
                // come back as "P10", "P02", "P01" under string comparison.
                return pro.OrderByDescending(x => x.ProjectCode).ToList();
            }
        }


        /// <summary>
        /// Subclass of Base_Project with an extra display label. The instances built below are
        /// projections, so only the columns set in those queries are filled and every other
        /// property keeps its default.
        /// </summary>
        public class YlrqProject : Base_Project
        {
            /// <summary>
            /// Combined label built from the code, equipment name and product number.
            /// </summary>
            public string ProjectTextField { get; set; }
        }
        /// <summary>
        /// Same access rule as GetProjectListByUserId, but the results are returned as YlrqProject
        /// with a ready-made label.
        /// </summary>
        public static List<YlrqProject> GetYlrqProjectListByUserId(string userId, string projectSoft)
        {
            //admin
            if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")
            {
                // Example label: ProjectCode "P01", EquipmentName "Pump" and ProductNum "N7" give
                // "施工号:(P01),设备名称:(Pump),产品编号:(N7)"; a null value formats as empty text inside its
                // parentheses.
                var pro = from x in Funs.DB.Base_Project
                          where x.ProjectSoft == projectSoft
                          orderby x.ProjectCode descending
                          select new YlrqProject
                          {
                              ProjectId = x.ProjectId,
                              ProjectName = x.ProjectName,
                              ShortName = x.ShortName,
                              StartDate = x.StartDate,
                              EndDate = x.EndDate,
                              ProjectCode = x.ProjectCode,
                              EquipmentName = x.EquipmentName,
                              ProductNum = x.ProductNum,
                              ProjectSoft = x.ProjectSoft,
                              ProjectTextField = string.Format("施工号:({0}),设备名称:({1}),产品编号:({2})", x.ProjectCode, x.EquipmentName, x.ProductNum)
                          };
                // The query result is sorted again in memory after ToList, giving the same
                // descending ProjectCode order as the other branch.
                return pro.ToList().OrderByDescending(x => x.ProjectCode).ToList();
            }
            else
            {
                // Distinct compares the projected rows on all selected columns, including the
                // label, so duplicate Project_User links collapse to one entry.
                var pro = (from x in Funs.DB.Base_Project
                           join y in Funs.DB.Project_User
                           on x.ProjectId equals y.ProjectId
                           where y.UserId == userId && x.ProjectSoft == projectSoft
                           select new YlrqProject
                           {
                               ProjectId = x.ProjectId,
                               ProjectName = x.ProjectName,
                               ShortName = x.ShortName,
                               StartDate = x.StartDate,
                               EndDate = x.EndDate,
                               ProjectCode = x.ProjectCode,
                               EquipmentName = x.EquipmentName,
                               ProductNum = x.ProductNum,
                               ProjectSoft = x.ProjectSoft,
                               ProjectTextField = string.Format("施工号:({0}),设备名称:({1}),产品编号:({2})", x.ProjectCode, x.EquipmentName, x.ProductNum)
                           }).Distinct();
                return pro.ToList().OrderByDescending(x => x.ProjectCode).ToList();
            }
        }
        #endregion

        /// <summary>
        /// 获取有权限的项目Id列表
        /// </summary>
        /// <param name="userId">当前用户Id</param>
        /// <returns>项目Id字符</returns>
        public static string GetStrProjectIds(string userId, string projectSoft)
        {
            // Returns the same set as GetProjectListByUserId: all projects of the ProjectSoft,
            // regardless of closed state.
            List<Model.Base_Project> projectLists = GetProjectListByUserId(userId, projectSoft);
            string strProjectId = string.Empty;
            if (projectLists != null)
            {
                foreach (Model.Base_Project item in projectLists)
                {
                    // Each id is followed by a comma, so two projects give "a,b," and no projects
                    // give an empty string. Splitting the result on commas leaves an empty last
                    // element.
                    strProjectId += item.ProjectId + ",";
                }
            }

            return strProjectId;
        }

        /// <summary>
        /// 获取未完工的项目Id列表
        /// </summary>
        /// <param name="userId">当前用户Id</param>
        /// <returns>项目Id字符</returns>
        public static string GetStrOnProjectIds(string userId, string projectSoft)
        {
            // Uses the two-argument overload, so only open projects of the given ProjectSoft are
            // listed.
            List<Model.Base_Project> projectLists = GetOnProjectListByUserId(userId, projectSoft);
            string strProjectId = string.Empty;
            if (projectLists != null)
            {
                foreach (Model.Base_Project item in projectLists)
                {
                    strProjectId += item.ProjectId + ",";
                }
            }

            return strProjectId;
        }

        /// <summary>
        /// 根据UserId获取未完成的项目列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <returns>项目信息列表</returns>
        public static List<Model.Base_Project> GetOnProjectListByUserId(string userId)
        {
            // This overload has no ProjectSoft filter, so it covers open projects of every
            // ProjectSoft.
            if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")       //admin
            {
                // Only rows whose IsClosed equals false are kept, in both branches.
                var pro = (from x in Funs.DB.Base_Project where x.IsClosed == false orderby x.ProjectCode descending select x).ToList();
                return pro;
            }
            else
            {
                var pro = (from x in Funs.DB.Base_Project
                           join y in Funs.DB.Project_User
                           on x.ProjectId equals y.ProjectId
                           where y.UserId == userId && x.IsClosed == false
                           select x).Distinct().ToList();
                return pro.OrderByDescending(x => x.ProjectCode).ToList();
            }
        }

        /// <summary>
        /// 根据UserId获取未完成的项目列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="projectSoft">单位软件类型</param>
        /// <returns>项目信息列表</returns>
        public static List<Model.Base_Project> GetOnProjectListByUserId(string userId, string projectSoft)
        {
            if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")       //admin
            {
                var pro = (from x in Funs.DB.Base_Project where x.IsClosed == false && x.ProjectSoft == projectSoft orderby x.ProjectCode descending select x).ToList();
                return pro;
            }
            else
            {
                var pro = (from x in Funs.DB.Base_Project
                           join y in Funs.DB.Project_User
                           on x.ProjectId equals y.ProjectId
                           where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                           select x).Distinct().ToList();
                return pro.OrderByDescending(x => x.ProjectCode).ToList();
            }
        }
        /// <summary>
        /// Returns BaseProject objects that carry only the id, code and name, which keeps the query
        /// to three columns.
        /// </summary>
        public static List<BaseProject> GetOnProjectListByUser(string userId, string projectSoft)
        {
            if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")       //admin
            {
                var q = (from x in Funs.DB.Base_Project
                         where x.IsClosed == false && x.ProjectSoft == projectSoft
                         orderby x.ProjectCode descending
                         select x).Select(x => new BaseProject { ProjectId = x.ProjectId, ProjectCode = x.ProjectCode, ProjectName = x.ProjectName }).ToList();
                return q;
            }
            else
            {
                // Unlike the sibling methods, this branch applies no ordering after Distinct, so
                // rows come in whatever order the database returns them.
                var pro = (from x in Funs.DB.Base_Project
                           join y in Funs.DB.Project_User
                           on x.ProjectId equals y.ProjectId
                           where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                           select new BaseProject { ProjectId = x.ProjectId, ProjectCode = x.ProjectCode, ProjectName = x.ProjectName }).Distinct();
                return pro.ToList();
            }
        }
        /// <summary>
        /// 根据UserId获取未完成的项目列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="projectSoft">单位软件类型</param>
        /// <returns>项目信息列表</returns>
        public static List<BaseProjectOutput> GetOnProjectListByRT(string userId, string projectSoft)
        {
            // Same open-project lists as GetOnProjectListByUser, but with isExists added per
            // project.
            if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")       //admin
            {
                // isExists is a count, not a flag. For each project it counts joined trust and
                // trust-item rows where the item's Record_PrintDate is null and the trust's
                // CH_NDTMethod equals the fixed method id. A trust with three such items adds 3,
                // and a project with none gets 0.
                var q = (from x in Funs.DB.Base_Project
                         where x.IsClosed == false && x.ProjectSoft == projectSoft
                         orderby x.ProjectCode descending
                         select x).Select(x => new BaseProjectOutput { ProjectName = x.ProjectName, ProjectCode = x.ProjectCode, ProjectId = x.ProjectId, isExists = Funs.DB.HJGL_CH_Trust.Join(Funs.DB.HJGL_CH_TrustItem, a => a.CH_TrustID, b => b.CH_TrustID, (a, b) => new { a, b }).Where(a => a.a.ProjectId == x.ProjectId && a.b.Record_PrintDate == null && a.a.CH_NDTMethod == "20d2cbca-8b3d-434b-b1c1-181796986fa5").Select(a => new { a.a.ProjectId }).Count() }).ToList();
                return q;
            }
            else
            {
                // The count is computed inside the same query for each project. Distinct includes
                // the count column, and duplicate links to one project give equal rows, so they
                // still collapse to one entry.
                var pro = (from x in Funs.DB.Base_Project
                           join y in Funs.DB.Project_User
                           on x.ProjectId equals y.ProjectId
                           where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                           select new BaseProjectOutput { ProjectId = x.ProjectId, ProjectCode = x.ProjectCode, ProjectName = x.ProjectName, isExists = Funs.DB.HJGL_CH_Trust.Join(Funs.DB.HJGL_CH_TrustItem, a => a.CH_TrustID, b => b.CH_TrustID, (a, b) => new { a, b }).Where(a => a.a.ProjectId == x.ProjectId && a.b.Record_PrintDate == null && a.a.CH_NDTMethod == "20d2cbca-8b3d-434b-b1c1-181796986fa5").Select(a => new { a.a.ProjectId }).Count() }).Distinct();
                return pro.ToList().OrderByDescending(x => x.ProjectCode).ToList();
            }
        }
        /// <summary>
        /// 根据UserId获取未完成的项目列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="projectSoft">单位软件类型</param>
        /// <returns>项目信息列表</returns>
        public static List<BaseProjectOutput> GetOnProjectListByNoRT(string userId, string projectSoft)
        {
            // Mirror of GetOnProjectListByRT, except that the trust's CH_NDTMethod must differ
            // from the fixed method id.
            if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")       //admin
            {
                // Here isExists counts unprinted items of every other method, so the two methods
                // split the unprinted items between them by method.
                var q = (from x in Funs.DB.Base_Project
                         where x.IsClosed == false && x.ProjectSoft == projectSoft
                         orderby x.ProjectCode descending
                         select x).Select(x => new BaseProjectOutput { ProjectName = x.ProjectName, ProjectCode = x.ProjectCode, ProjectId = x.ProjectId, isExists = Funs.DB.HJGL_CH_Trust.Join(Funs.DB.HJGL_CH_TrustItem, a => a.CH_TrustID, b => b.CH_TrustID, (a, b) => new { a, b }).Where(a => a.a.ProjectId == x.ProjectId && a.b.Record_PrintDate == null && a.a.CH_NDTMethod != "20d2cbca-8b3d-434b-b1c1-181796986fa5").Select(a => new { a.a.ProjectId }).Count() }).ToList();
                return q;
            }
            else
            {
                // Same join, Distinct and in-memory sort as GetOnProjectListByRT; only the method
                // comparison is inverted.
                var pro = (from x in Funs.DB.Base_Project
                           join y in Funs.DB.Project_User
                           on x.ProjectId equals y.ProjectId
                           where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                           select new BaseProjectOutput { ProjectId = x.ProjectId, ProjectCode = x.ProjectCode, ProjectName = x.ProjectName, isExists = Funs.DB.HJGL_CH_Trust.Join(Funs.DB.HJGL_CH_TrustItem, a => a.CH_TrustID, b => b.CH_TrustID, (a, b) => new { a, b }).Where(a => a.a.ProjectId == x.ProjectId && a.b.Record_PrintDate == null && a.a.CH_NDTMethod != "20d2cbca-8b3d-434b-b1c1-181796986fa5").Select(a => new { a.a.ProjectId }).Count() }).Distinct();
                return pro.ToList().OrderByDescending(x => x.ProjectCode).ToList();
            }
        }

        /// <summary>
        /// 根据UserId获取项目列表
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="state">项目工作状态 null：全部 True：已完成项目 false：未完成项目</param>
        /// <param name="projectSoft">单位软件类型</param>
        /// <returns>项目信息列表</returns>
        public static List<Model.Base_Project> GetProjectListByUserIdAndState(string userId, string state, string projectSoft)
        {
            // state is compared as a case-sensitive string. The literal "null" selects every
            // project, "True" selects closed projects, and any other value selects open projects.
            // That last case includes "False", "true" in lowercase and an actual null reference.
            if (state == "null")
            {
                // Within each state branch, the fixed-id versus Project_User split works as in
                // GetProjectListByUserId.
                if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")       //admin
                {
                    var pro = (from x in Funs.DB.Base_Project
                               where x.ProjectSoft == projectSoft
                               orderby x.ProjectCode descending
                               select x).ToList();
                    return pro;
                }
                else
                {
                    var pro = (from x in Funs.DB.Base_Project
                               join y in Funs.DB.Project_User
                               on x.ProjectId equals y.ProjectId
                               where y.UserId == userId && x.ProjectSoft == projectSoft
                               select x).Distinct().ToList();
                    return pro.OrderByDescending(x => x.ProjectCode).ToList();
                }
            }
            else
            {
                // Only the exact text "True" reaches the closed-project queries.
                if (state == "True")
                {
                    if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")       //admin
                    {
                        // Keeps rows with IsClosed equal to true for the given ProjectSoft, sorted
                        // in SQL.
                        var pro = (from x in Funs.DB.Base_Project
                                   where x.IsClosed == true && x.ProjectSoft == projectSoft
                                   orderby x.ProjectCode descending
                                   select x).ToList();
                        return pro;
                    }
                    else
                    {
                        // The joined query is de-duplicated first and sorted by ProjectCode
                        // descending in memory on the next line.
                        var pro = (from x in Funs.DB.Base_Project
                                   join y in Funs.DB.Project_User
                                   on x.ProjectId equals y.ProjectId
                                   where y.UserId == userId && x.IsClosed == true && x.ProjectSoft == projectSoft
                                   select x).Distinct().ToList();
                        return pro.OrderByDescending(x => x.ProjectCode).ToList();
                    }
                }
                else
                {
                    // Reached for every state other than "null" and "True", with the same results
                    // as the two-argument GetOnProjectListByUserId.
                    if (userId == "AF17168B-87BD-466E-1111-F0A0A1158F9B")       //admin
                    {
                        var pro = (from x in Funs.DB.Base_Project where x.IsClosed == false && x.ProjectSoft == projectSoft orderby x.ProjectCode descending select x).ToList();
                        return pro;
                    }
                    else
                    {
                        var pro = (from x in Funs.DB.Base_Project
                                   join y in Funs.DB.Project_User
                                   on x.ProjectId equals y.ProjectId
                                   where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                                   select x).Distinct().ToList();
                        return pro.OrderByDescending(x => x.ProjectCode).ToList();
                    }
                }
            }
        }
    }
}
