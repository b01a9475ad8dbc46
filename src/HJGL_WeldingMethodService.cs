using System.Linq;

namespace BLL
{
    /// <summary>
    /// 焊接方法
    /// </summary>
    public static class HJGL_WeldingMethodService
    {
        /// <summary>
        /// 根据焊接方法Id获取焊接方法
        /// </summary>
        /// <param name="wmeId">焊接方法Id</param>
        /// <returns>焊接方法</returns>
        public static Model.HJGL_BS_WeldMethod GetWeldMethodByWMEID(string wmeId)
        {
            return Funs.DB.HJGL_BS_WeldMethod.FirstOrDefault(e => e.WME_ID == wmeId);
        }
    }
}
