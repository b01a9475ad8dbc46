/*
 * Maps a '|'-separated list of unit ids to comma-joined unit names through Base_UnitService,
 * skipping any id for which no unit comes back.
 */
using System;

using System.Web.UI.WebControls;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.SqlClient;

namespace BLL
{
    public class ConvertObject
    {
         ///<summary>
        /// 根据Id转换 单位
        /// </summary>
        public static string ConvertUnitNameById(object units)
        {
            string unitsNames = string.Empty;
            if (units != null)
            {
               // A null argument skips the lookup entirely and falls through to return an empty
               // string.
               string[] unitArry= units.ToString().Split('|');

               foreach (var unit in unitArry)
               {
                   var getUnit = Base_UnitService.GetUnit(unit);
                    if (getUnit != null)
                    {
                        unitsNames += getUnit.UnitName+",";
                    }
               }
            }
            // Each found name adds a trailing comma, so the last one is cut: "u1|u2" with both
            // found builds "A,B," and returns "A,B", while no match returns empty.
            if (unitsNames.Length > 0)
            {
                unitsNames = unitsNames.Substring(0, unitsNames.Length - 1);
            }
            return unitsNames;
        }
    }
}
