/*
 * Reads a user's membership in a project from Project_User and derives the role id from it, with
 * null meaning no membership.
 */
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 项目用户
    /// </summary>
    public static class Project_UserService
    {
        /// <summary>
        /// 根据项目Id和用户Id获取项目用户
        /// </summary>
        /// <param name="projectId">项目Id</param>
        /// <param name="userId">用户Id</param>
        /// <returns>项目用户</returns>
        public static Model.Project_User GetProject_UserByProjectIdUserId(string projectId, string userId)
        {
            // If several rows share the project and user pair, FirstOrDefault returns one of them
            // without any ordering.
            return Funs.DB.Project_User.FirstOrDefault(e => e.ProjectId == projectId && e.UserId == userId);
        }

        /// <summary>
        /// 根据项目Id和用户Id获取用户在项目中的角色Id
        /// </summary>
        /// <param name="projectId">项目Id</param>
        /// <param name="userId">用户Id</param>
        /// <returns>项目角色Id，不在项目中时为null</returns>
        public static string GetProjectRoleIdByUserId(string projectId, string userId)
        {
            Model.Project_User projectUser = GetProject_UserByProjectIdUserId(projectId, userId);
            if (projectUser != null)
            {
                // A member row with a null RoleId also gives null, which callers cannot tell apart
                // from non-membership.
                return projectUser.RoleId;
            }
            return null;
        }
    }
}
