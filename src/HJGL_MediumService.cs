/*
 * Reads and writes HJGL_BS_Service records through Funs.DB. It supports lookup by SER_ID or
 * SER_Code, a list ordered by code, insert with a key from SQLHelper.GetNewID, update, delete, and
 * a check for a code already taken by another record. The write methods do not check that SER_Code
 * is unique; IsExitSERCode is that check.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BLL
{
    public static class HJGL_MediumService
    {
        //介质code介质编码
        /// <summary>
        /// 根据ser_id查找Service
        /// </summary>
        /// <param name="ser_id"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Service GetServiceBySERID(string ser_id)
        {
            // Returns null when no record has that id.
            return Funs.DB.HJGL_BS_Service.FirstOrDefault(e => e.SER_ID == ser_id);
        }

        /// <summary>
        /// 增加Service信息
        /// </summary>
        /// <param name="service"></param>
        public static void AddService(Model.HJGL_BS_Service service)
        {
            Model.SGGLDB db = Funs.DB;
            // The key is generated here, so any SER_ID on the argument is ignored. The new key is
            // not returned.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_Service));

            Model.HJGL_BS_Service newService = new Model.HJGL_BS_Service();
            newService.SER_ID = newKeyID;
            newService.SER_Code = service.SER_Code;
            newService.SER_Name = service.SER_Name;
            newService.SER_Remark = service.SER_Remark;
            newService.SER_Abbreviate = service.SER_Abbreviate;
            db.HJGL_BS_Service.InsertOnSubmit(newService);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改Service信息
        /// </summary>
        /// <param name="service"></param>
        public static void UpdateService(Model.HJGL_BS_Service service)
        {
            Model.SGGLDB db = Funs.DB;
            // Overwrites code, name, remark and abbreviation, nulls included. If no record matches
            // SER_ID, nothing is saved.
            Model.HJGL_BS_Service newService = db.HJGL_BS_Service.FirstOrDefault(e => e.SER_ID == service.SER_ID);
            if (newService != null)
            {
                newService.SER_Code = service.SER_Code;
                newService.SER_Name = service.SER_Name;
                newService.SER_Remark = service.SER_Remark;
                newService.SER_Abbreviate = service.SER_Abbreviate;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据编号删除Service信息
        /// </summary>
        /// <param name="ser_id"></param>
        public static void DeleteService(string ser_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Does nothing for an unknown id.
            Model.HJGL_BS_Service service = db.HJGL_BS_Service.FirstOrDefault(e => e.SER_ID == ser_id);
            if (service != null)
            {
                db.HJGL_BS_Service.DeleteOnSubmit(service);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断指定编码是否存在
        /// </summary>
        /// <param name="ser_code"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitSERCode(string ser_code, string id)
        {
            // The record's own id is left out, so editing a record without changing its code
            // returns false.
            Model.HJGL_BS_Service service = Funs.DB.HJGL_BS_Service.FirstOrDefault(x => x.SER_Code == ser_code && x.SER_ID != id);
            if (service != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据serviceCode查找
        /// </summary>
        /// <param name="serviceCode"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Service GetServiceByServiceCode(string serviceCode)
        {
            // Returns the first record with the code, or null. If duplicate codes exist, which one
            // comes back is not fixed.
            return Funs.DB.HJGL_BS_Service.FirstOrDefault(x => x.SER_Code == serviceCode);
        }



        public static List<Model.HJGL_BS_Service> GetBSServiceList()
        {
            // Returns all records ordered by SER_Code.
            return Funs.DB.HJGL_BS_Service.OrderBy(x => x.SER_Code).ToList();
        }
    }
}
