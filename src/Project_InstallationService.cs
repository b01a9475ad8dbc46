/*
 * Fetches one Project_Installation by InstallationId from the shared Funs.DB context, giving null
 * when no row matches.
 */
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 装置（单位工程）
    /// </summary>
    public static class Project_InstallationService
    {
        /// <summary>
        /// 根据装置Id获取装置
        /// </summary>
        /// <param name="installationId">装置Id</param>
        /// <returns>装置</returns>
        public static Model.Project_Installation GetInstallationByInstallationId(string installationId)
        {
            return Funs.DB.Project_Installation.FirstOrDefault(e => e.InstallationId == installationId);
        }
    }
}
