/*
 * Inserts one project role button permission row and commits it immediately.
 */
namespace BLL
{
    /// <summary>
    /// 项目角色按钮权限
    /// </summary>
    public static class Project_RoleButtonPowerService
    {
        /// <summary>
        /// 保存项目角色按钮权限
        /// </summary>
        /// <param name="buttonPower">项目角色按钮权限</param>
        public static void SaveProject_RoleButtonPower(Model.Project_RoleButtonPower buttonPower)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the four ids below are copied onto a new entity; any ButtonPowerId the argument
            // carries is replaced by a new GUID string.
            Model.Project_RoleButtonPower newButtonPower = new Model.Project_RoleButtonPower();
            newButtonPower.ButtonPowerId = SQLHelper.GetNewID(typeof(Model.Project_RoleButtonPower));
            newButtonPower.RoleId = buttonPower.RoleId;
            newButtonPower.ProjectId = buttonPower.ProjectId;
            newButtonPower.MenuId = buttonPower.MenuId;
            newButtonPower.ButtonToMenuId = buttonPower.ButtonToMenuId;
            db.Project_RoleButtonPower.InsertOnSubmit(newButtonPower);
            // This also commits any other changes pending on the shared Funs.DB context.
            db.SubmitChanges();
        }
    }
}
