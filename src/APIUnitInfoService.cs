/*
 * Looks up the units linked to a project, found by its project code, whose unit type contains the
 * given text. It returns them as UnitInfoItem rows sorted by unit code.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public static class APIUnitInfoService
    {
        public static List<UnitInfoItem> getUnitByProjectIdUnitType(string projectCode, string unitType)
        {
            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                // The project is looked up on a context opened here with Funs.ConnString, while
                // the unit query below runs on Funs.DB. When no project has this code, the method
                // falls through to return null rather than an empty list.
                var projectId = (from z in db.Base_Project where z.ProjectCode == projectCode select z).FirstOrDefault();
                if (projectId != null)
                {
                    // UnitType.Contains is a substring match, so a stored unit type that merely
                    // includes unitType also qualifies.
                    return (from x in Funs.DB.Base_Unit
                            join y in Funs.DB.Project_Unit
                            on x.UnitId equals y.UnitId                           
                            where y.ProjectId == projectId.ProjectId && y.UnitType.Contains(unitType)                           
                            orderby x.UnitCode
                            select new UnitInfoItem
                            {
                                UnitId = x.UnitId,
                                UnitCode = x.UnitCode,Email=x.Email,
                                UnitName = x.UnitName
                            }).ToList();
                }
            }
            return null;
        }
    }
}
