using System.Linq;

namespace BLL
{
    /// <summary>
    /// 坡口类型
    /// </summary>
    public static class HJGL_WeldService
    {
        /// <summary>
        /// 根据坡口类型Id获取坡口类型
        /// </summary>
        /// <param name="jotyId">坡口类型Id</param>
        /// <returns>坡口类型</returns>
        public static Model.HJGL_BS_JointType GetJointTypeByID(string jotyId)
        {
            return Funs.DB.HJGL_BS_JointType.FirstOrDefault(e => e.JOTY_ID == jotyId);
        }
    }
}
