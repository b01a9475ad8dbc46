/*
 * Inserts one project role menu permission row and commits it immediately.
 */
namespace BLL
{
    /// <summary>
    /// 项目角色菜单权限
    /// </summary>
    public static class Project_RolePowerService
    {
        /// <summary>
        /// 保存项目角色菜单权限
        /// </summary>
        /// <param name="rolePower">项目角色菜单权限</param>
        public static void SaveProject_RolePower(Model.Project_RolePower rolePower)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Project_RolePower newRolePower = new Model.Project_RolePower();
            // SQLHelper.GetNewID ignores the table type and returns a new GUID string, so any
            // RolePowerId on the argument is discarded.
            newRolePower.RolePowerId = SQLHelper.GetNewID(typeof(Model.Project_RolePower));
            // A null argument throws here, before anything is queued.
            newRolePower.RoleId = rolePower.RoleId;
            newRolePower.ProjectId = rolePower.ProjectId;
            newRolePower.MenuId = rolePower.MenuId;
            db.Project_RolePower.InsertOnSubmit(newRolePower);
            db.SubmitChanges();
        }
    }
}
