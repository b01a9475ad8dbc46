/*
 * Maintains monthly weld film statistics rows in Sp_WelderOKRateStatistics: lookup by RateId, a
 * check for any row in a given year and month, insert, update and delete. Every method works on
 * the LINQ to SQL context from Funs.DB, and each write ends with SubmitChanges. Film counts and
 * OKRate are stored exactly as the caller supplies them and are never computed or cross-checked
 * here. A caller deriving OKRate from the counts must keep them consistent itself.
 * IsExistYearMonth lets a caller avoid a second row for the same month, but
 * AddWelderOKRateStatistics does not call it.
 */
using System;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 焊口统计表
    /// </summary>
    public static class WelderOKRateStatisticsService
    {
        /// <summary>
        /// 根据Id查询信息
        /// </summary>
        /// <param name="rateId"></param>
        /// <returns></returns>
        public static Model.Sp_WelderOKRateStatistics GetWelderOKRateStatistics(string rateId)
        {
            // Returns null when no row has this RateId.
            return Funs.DB.Sp_WelderOKRateStatistics.FirstOrDefault(e => e.RateId == rateId);
        }
        /// <summary>
        /// 判断年月是否存在
        /// </summary>
        /// <param name="years"></param>
        /// <param name="months"></param>
        /// <returns></returns>
        public static bool IsExistYearMonth(string years, string months)
        {
            bool isOk = false;
            // Years and Months are compared as strings, so "3" and "03" are different months. The
            // result is true when at least one row matches, including when the month is
            // duplicated.
            int count = Funs.DB.Sp_WelderOKRateStatistics.Where(x => x.Years == years && x.Months == months).Count();
            if (count > 0)
            {
                isOk = true;
            }
            return isOk;
        }

        /// <summary>
        /// 添加焊口统计表信息
        /// </summary>
        /// <param name="welderOKRateStatistics"></param>
        public static void AddWelderOKRateStatistics(Model.Sp_WelderOKRateStatistics welderOKRateStatistics)
        {
            // Every property is copied into a new entity rather than the argument being inserted.
            // RateId comes from the caller and must be unique, and all values are stored as given.
            Model.SGGLDB db = Funs.DB;
            Model.Sp_WelderOKRateStatistics newWelderOKRateStatistics = new Model.Sp_WelderOKRateStatistics();
            newWelderOKRateStatistics.RateId = welderOKRateStatistics.RateId;
            newWelderOKRateStatistics.Years = welderOKRateStatistics.Years;
            newWelderOKRateStatistics.Months = welderOKRateStatistics.Months;
            newWelderOKRateStatistics.TotalFilmNum = welderOKRateStatistics.TotalFilmNum;
            newWelderOKRateStatistics.OneToatalFilmNum = welderOKRateStatistics.OneToatalFilmNum;
            newWelderOKRateStatistics.OnePassFilmNum = welderOKRateStatistics.OnePassFilmNum;
            newWelderOKRateStatistics.OneRepairFilmNum = welderOKRateStatistics.OneRepairFilmNum;
            newWelderOKRateStatistics.TwoRepairFilmNum = welderOKRateStatistics.TwoRepairFilmNum;
            newWelderOKRateStatistics.ThreeRepairFilmNum = welderOKRateStatistics.ThreeRepairFilmNum;
            newWelderOKRateStatistics.CRepairFilmNum = welderOKRateStatistics.CRepairFilmNum;
            newWelderOKRateStatistics.NoRepairFilmNum = welderOKRateStatistics.NoRepairFilmNum;
            newWelderOKRateStatistics.KPassFilmNum = welderOKRateStatistics.KPassFilmNum;
            newWelderOKRateStatistics.RMaterialFilmNum = welderOKRateStatistics.RMaterialFilmNum;
            newWelderOKRateStatistics.OKRate = welderOKRateStatistics.OKRate;
            newWelderOKRateStatistics.Remark = welderOKRateStatistics.Remark;
            db.Sp_WelderOKRateStatistics.InsertOnSubmit(newWelderOKRateStatistics);
            db.SubmitChanges();
        }
        /// <summary>
        /// 修改焊口统计表信息
        /// </summary>
        /// <param name="welderOKRateStatistics"></param>
        public static void UpdateWelderOKRateStatistics(Model.Sp_WelderOKRateStatistics welderOKRateStatistics)
        {
            Model.SGGLDB db = Funs.DB;
            // RateId, Years and Months keep their stored values; only the film counts, OKRate and
            // Remark are replaced. An unknown RateId leaves the database untouched.
            Model.Sp_WelderOKRateStatistics newWelderOKRateStatistics = db.Sp_WelderOKRateStatistics.FirstOrDefault(e => e.RateId == welderOKRateStatistics.RateId);
            if (newWelderOKRateStatistics != null)
            {
                newWelderOKRateStatistics.TotalFilmNum = welderOKRateStatistics.TotalFilmNum;
                newWelderOKRateStatistics.OneToatalFilmNum = welderOKRateStatistics.OneToatalFilmNum;
                newWelderOKRateStatistics.OnePassFilmNum = welderOKRateStatistics.OnePassFilmNum;
                newWelderOKRateStatistics.OneRepairFilmNum = welderOKRateStatistics.OneRepairFilmNum;
                newWelderOKRateStatistics.TwoRepairFilmNum = welderOKRateStatistics.TwoRepairFilmNum;
                newWelderOKRateStatistics.ThreeRepairFilmNum = welderOKRateStatistics.ThreeRepairFilmNum;
                newWelderOKRateStatistics.CRepairFilmNum = welderOKRateStatistics.CRepairFilmNum;
                newWelderOKRateStatistics.NoRepairFilmNum = welderOKRateStatistics.NoRepairFilmNum;
                newWelderOKRateStatistics.KPassFilmNum = welderOKRateStatistics.KPassFilmNum;
                newWelderOKRateStatistics.RMaterialFilmNum = welderOKRateStatistics.RMaterialFilmNum;
                newWelderOKRateStatistics.OKRate = welderOKRateStatistics.OKRate;
                newWelderOKRateStatistics.Remark = welderOKRateStatistics.Remark;

                db.SubmitChanges();
            }

        }

        /// <summary>
        /// 根据Id删除焊口统计表信息
        /// </summary>
        /// <param name="Id"></param>
        public static void DeleteWelderOKRateStatistics(string Id)
        {
            // Deleting an id that does not exist does nothing. One context instance serves the
            // lookup, DeleteOnSubmit and SubmitChanges.
            Model.SGGLDB db = Funs.DB;
            Model.Sp_WelderOKRateStatistics welderOKRateStatistics = db.Sp_WelderOKRateStatistics.FirstOrDefault(e => e.RateId == Id);
            if (welderOKRateStatistics != null)
            {
                db.Sp_WelderOKRateStatistics.DeleteOnSubmit(welderOKRateStatistics);
                db.SubmitChanges();
            }
        }
    }
}
