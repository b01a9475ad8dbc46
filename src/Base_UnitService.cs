using System.Linq;

namespace BLL
{
    /// <summary>
    /// 单位
    /// </summary>
    public static class Base_UnitService
    {
        /// <summary>
        /// 根据单位Id获取单位
        /// </summary>
        /// <param name="unitId">单位Id</param>
        /// <returns>单位</returns>
        public static Model.Base_Unit GetUnit(string unitId)
        {
            return Funs.DB.Base_Unit.FirstOrDefault(e => e.UnitId == unitId);
        }
    }
}
