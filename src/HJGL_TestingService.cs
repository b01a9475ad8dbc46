using System.Linq;

namespace BLL
{
    /// <summary>
    /// 探伤类型
    /// </summary>
    public static class HJGL_TestingService
    {
        /// <summary>
        /// 根据探伤类型Id获取探伤类型
        /// </summary>
        /// <param name="testingId">探伤类型Id</param>
        /// <returns>探伤类型</returns>
        public static Model.HJGL_BS_NDTType GetTestingByTestingId(string testingId)
        {
            return Funs.DB.HJGL_BS_NDTType.FirstOrDefault(e => e.NDT_ID == testingId);
        }
    }
}
