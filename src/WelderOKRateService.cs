/*
 * Stores monthly welder pass-rate records in Sp_WelderOKRate, keyed by RateId, with calls to
 * fetch, insert, update and delete a record and to check whether any record exists for a year and
 * month. Each write loads or builds the entity and submits it on the context taken from Funs.DB.
 */
using System;
using System.Linq;
using Model;

namespace BLL
{
    public static class WelderOKRateService
    {
        /// <summary>
        /// 根据Id返回对象
        /// </summary>
        /// <param name="rateId"></param>
        /// <returns></returns>
        public static Model.Sp_WelderOKRate GetWelderOKRate(string rateId)
        {
            // Returns null when no record has this RateId.
            return Funs.DB.Sp_WelderOKRate.FirstOrDefault(e => e.RateId == rateId);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="welderOKRate"></param>
        public static void AddWelderOKRate(Model.Sp_WelderOKRate welderOKRate)
        {
            Model.SGGLDB db = Funs.DB;
            // The key, UnitId, Years, Months, the counts, the rates and Remark are copied, as
            // UpdateWelderOKRate copies them.
            Model.Sp_WelderOKRate newWelderOKRate = new Model.Sp_WelderOKRate();
            newWelderOKRate.RateId = welderOKRate.RateId;
            newWelderOKRate.UnitId = welderOKRate.UnitId;
            newWelderOKRate.Years = welderOKRate.Years;
            newWelderOKRate.Months = welderOKRate.Months;
            newWelderOKRate.TotalFilmNum = welderOKRate.TotalFilmNum;
            newWelderOKRate.OneToatalFilmNum = welderOKRate.OneToatalFilmNum;
            newWelderOKRate.OneToatalJointNum = welderOKRate.OneToatalJointNum;
            newWelderOKRate.OnePassJointNum = welderOKRate.OnePassJointNum;
            newWelderOKRate.OnePassFilmNum = welderOKRate.OnePassFilmNum;
            newWelderOKRate.OneRepairFilmNum = welderOKRate.OneRepairFilmNum;
            newWelderOKRate.TwoRepairFilmNum = welderOKRate.TwoRepairFilmNum;
            newWelderOKRate.ThreeRepairFilmNum = welderOKRate.ThreeRepairFilmNum;
            newWelderOKRate.CRepairFilmNum = welderOKRate.CRepairFilmNum;
            newWelderOKRate.NoRepairFilmNum = welderOKRate.NoRepairFilmNum;
            newWelderOKRate.KPassFilmNum = welderOKRate.KPassFilmNum;
            newWelderOKRate.RMaterialFilmNum = welderOKRate.RMaterialFilmNum;
            newWelderOKRate.OKRate = welderOKRate.OKRate;
            newWelderOKRate.OKJointRate = welderOKRate.OKJointRate;
            newWelderOKRate.Remark = welderOKRate.Remark;
            db.Sp_WelderOKRate.InsertOnSubmit(newWelderOKRate);
            // A duplicate RateId or other database error surfaces from SubmitChanges.
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改 
        /// </summary>
        /// <param name="welderOKRate"></param>
        public static void UpdateWelderOKRate(Model.Sp_WelderOKRate welderOKRate)
        {
            Model.SGGLDB db = Funs.DB;
            // A RateId with no stored record makes the update do nothing: no insert and no error.
            Model.Sp_WelderOKRate newWelderOKRate = db.Sp_WelderOKRate.FirstOrDefault(e => e.RateId == welderOKRate.RateId);
            if (newWelderOKRate != null)
            {
                // Only the counts, the two rates and Remark change; UnitId, Years and Months keep
                // their stored values and cannot be changed through this method.
                newWelderOKRate.TotalFilmNum = welderOKRate.TotalFilmNum;
                newWelderOKRate.OneToatalFilmNum = welderOKRate.OneToatalFilmNum;
                newWelderOKRate.OneToatalJointNum = welderOKRate.OneToatalJointNum;
                newWelderOKRate.OnePassJointNum = welderOKRate.OnePassJointNum;
                newWelderOKRate.OnePassFilmNum = welderOKRate.OnePassFilmNum;
                newWelderOKRate.OneRepairFilmNum = welderOKRate.OneRepairFilmNum;
                newWelderOKRate.TwoRepairFilmNum = welderOKRate.TwoRepairFilmNum;
                newWelderOKRate.ThreeRepairFilmNum = welderOKRate.ThreeRepairFilmNum;
                newWelderOKRate.CRepairFilmNum = welderOKRate.CRepairFilmNum;
                newWelderOKRate.NoRepairFilmNum = welderOKRate.NoRepairFilmNum;

                newWelderOKRate.KPassFilmNum = welderOKRate.KPassFilmNum;
                newWelderOKRate.RMaterialFilmNum = welderOKRate.RMaterialFilmNum;

                newWelderOKRate.OKRate = welderOKRate.OKRate;
                newWelderOKRate.OKJointRate = welderOKRate.OKJointRate;
                newWelderOKRate.Remark = welderOKRate.Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据rateId删除对象
        /// </summary>
        /// <param name="rateId"></param>
        public static void DeleteWelderOKRate(string rateId)
        {
            Model.SGGLDB db = Funs.DB;
            // A missing RateId is ignored: nothing is deleted and nothing is submitted.
            Model.Sp_WelderOKRate welderOKRate = db.Sp_WelderOKRate.FirstOrDefault(e => e.RateId == rateId);
            if (welderOKRate != null)
            {
                db.Sp_WelderOKRate.DeleteOnSubmit(welderOKRate);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断年月是否存在
        /// </summary>
        /// <param name="years"></param>
        /// <param name="months"></param>
        /// <returns></returns>
        public static bool IsExistYearMonth(string years, string months)
        {
            bool isExist = false;
            // The check ignores UnitId, so a record from any unit in that year and month makes it
            // true; Years and Months are strings matched as stored, so "3" and "03" are different
            // months here.
            int count = Funs.DB.Sp_WelderOKRate.Where(x => x.Years == years && x.Months == months).Count();
            if (count > 0)
            {
                isExist = true;
            }
            return isExist;
        }
    }
}
