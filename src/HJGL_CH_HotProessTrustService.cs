/*
 * Data access and rules for heat-treatment commissions on welded joints, all run through the
 * Funs.DB data context. A commission has a header row (HJGL_CH_HotProessTrust) and item rows keyed
 * by HotProessTrustId. Each item links one joint (JOT_ID) to a '|'-separated string of
 * process-type codes. The page builds unsaved items from a submitted string, then saves headers
 * and items with the add, update and delete methods. Deleting items first passes a null trust date
 * back to each joint through HJGL_PW_JointInfoService. Process codes "1" to "5" map to names and
 * back, and this mapping fills the ListItem arrays the choosers return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    /// <summary>
    /// Stateless static service; every method reads or writes through Funs.DB and keeps no state of
    /// its own between calls.
    /// </summary>
    public class HJGL_CH_HotProessTrustService
    {
          #region 获取口件热处理委托信息
          /// <summary>
        /// 根据委托单Id获取委托详细
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="trustId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_View_CH_HotProessTrustItem> GetHotProessTrustItem(string projectId, string trustId)
        {
            // Filters on both project and commission id, so an id that belongs to another project
            // returns an empty list rather than failing.
            return Funs.DB.HJGL_View_CH_HotProessTrustItem.Where(x => x.ProjectId == projectId && x.HotProessTrustId == trustId).ToList();
        }

        /// <summary>
        /// 根据前台提交的数据构造委托列表
        /// </summary>
        /// <param name="hdItemsString"></param>
        /// <returns></returns>
        public static List<Model.HJGL_View_CH_HotProessTrustItem> GetHotProessTrustAddItem(string hdItemsString)
        {
            // These are composed queries, not loaded data; each FirstOrDefault in the loop below
            // runs its own lookup for one submitted row.
            var PJI = from x in Funs.DB.HJGL_View_JointInfo select x;
            var InsI = from x in Funs.DB.HJGL_View_JointInfoAndIsoInfo select x;
            List<Model.HJGL_View_CH_HotProessTrustItem> Items = new List<Model.HJGL_View_CH_HotProessTrustItem>();
            String[] strs = null;
            if (!String.IsNullOrEmpty(hdItemsString))
            {
                // Rows are split on '|' and fields on ','. Field 0 is the joint id, field 1 an
                // optional hardness test result id, and field 2 an optional repair mark. For
                // example, "J1,R5,A|J2" gives J1 with result R5 and mark A, and J2 with neither.
                var itemsArray = Funs.GetStrListByStr(hdItemsString, '|');
                foreach (string item in itemsArray)
                {
                    strs = item.Split(',');
                    var PJISingle = PJI.FirstOrDefault(x => x.JOT_ID == strs[0]);
                    var InsISingle = InsI.FirstOrDefault(x => x.JOT_ID == strs[0]);
                    // A row whose joint id has no match in the joint-and-ISO view is skipped
                    // without any message, so the returned list can be shorter than the input.
                    if (InsISingle != null)
                    {
                        Model.HJGL_View_CH_HotProessTrustItem newItem = new Model.HJGL_View_CH_HotProessTrustItem();
                        // A fresh item id is generated for display. Nothing in this method saves
                        // the items, so the list is only a preview built from the page data.
                        newItem.HotProessTrustItemId = SQLHelper.GetNewID(typeof(Model.HJGL_View_CH_HotProessTrustItem));
                        newItem.JOT_ID = InsISingle.JOT_ID;
                        newItem.ISO_IsoNo = InsISingle.ISO_IsoNo;
                        newItem.JOT_JointNo = InsISingle.JOT_JointNo;
                        newItem.JOT_JointDesc = PJISingle.JOT_JointDesc;
                        newItem.STE_Code = PJISingle.STE_Name1;
                        // TrustDate is the moment the list is built, not a stored commission date.
                        newItem.TrustDate = DateTime.Now;
                        if (strs.Length > 1)
                        {
                            newItem.HardTestResultId = strs[1];
                        }
                        if (strs.Length > 2)
                        {
                            newItem.HardRepairMark = strs[2];
                        }

                        // A non-empty repair mark is appended to the shown joint number, so joint
                        // "W12" with mark "R1" displays as "W12R1". JOT_ID is left unchanged, so
                        // later lookups by joint still match.
                        if (!String.IsNullOrEmpty(newItem.HardRepairMark))
                        {
                            newItem.JOT_JointNo = InsISingle.JOT_JointNo + newItem.HardRepairMark;
                        }

                        Items.Add(newItem);
                    }
                }
            }
            return Items;
        }
   
        /// <summary>
        /// 根据ID获取委托信息
        /// </summary>
        /// <param name="hotProessTrustID"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HotProessTrust GetCH_HotProessTrustByID(string hotProessTrustID)
        {
            // Returns null when no header has this id.
            return Funs.DB.HJGL_CH_HotProessTrust.FirstOrDefault(e => e.HotProessTrustId == hotProessTrustID);
        }
        /// <summary>
        /// 根据父ID获取委托详情信息
        /// </summary>
        /// <param name="hotProessTrustID"></param>
        /// <returns></returns>
        public static List<Model.HJGL_View_CH_HotProessTrustItem> GetView_CH_HotProessTrustItemByCH_HotProessTrustID(string hotProessTrustID)
        {
            return Funs.DB.HJGL_View_CH_HotProessTrustItem.Where(x => x.HotProessTrustId == hotProessTrustID).ToList();
        }
        /// <summary>
        /// 根据焊口ID获取委托详情信息
        /// </summary>
        /// <param name="jot_id"></param>
        /// <returns></returns>
        public static List<Model.HJGL_CH_HotProessTrustItem> GetCH_HotProessTrustItemByJOT_ID(string jot_id)
        {
            return Funs.DB.HJGL_CH_HotProessTrustItem.Where(x => x.JOT_ID == jot_id).ToList();
        }

        /// <summary>
        /// 根据焊口和委托ID获取委托详情信息
        /// </summary>
        /// <param name="hotProessTrustID"></param>
        /// <param name="jot_id"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HotProessTrustItem GetCH_HotProessTrustItemByHotProessTrustIdAndJotId(string hotProessTrustID, string jot_id)
        {
            // Returns null when the joint is not in that commission. If the same joint appears
            // more than once, only the first row found is returned.
            return Funs.DB.HJGL_CH_HotProessTrustItem.FirstOrDefault(x => x.HotProessTrustId == hotProessTrustID && x.JOT_ID == jot_id);
        }

        /// <summary>
        /// 根据父ID获取委托详情信息
        /// </summary>
        /// <param name="hotProessTrustID"></param>
        /// <returns></returns>
        public static List<Model.HJGL_CH_HotProessTrustItem> GetCH_HotProessTrustItemByHotProessTrustID(string hotProessTrustID)
        {
            return Funs.DB.HJGL_CH_HotProessTrustItem.Where(x => x.HotProessTrustId == hotProessTrustID).ToList();
        }

        /// <summary>
        /// 根据委托数据
        /// </summary>        
        /// <returns></returns>
        public static Model.HJGL_View_CH_HotProessTrustItem GetView_CH_HotProessTrustItemByJotID(string jot_id,string projectId)
        {
            // Looks up by joint and project only. If the joint appears in several commissions,
            // whichever row the database returns first is used.
            return Funs.DB.HJGL_View_CH_HotProessTrustItem.FirstOrDefault(e => e.JOT_ID == jot_id && e.ProjectId == projectId);
        }
           #endregion
      
        #region 增加リ
        /// <summary>
        /// 增加口件热处理委托信息
        /// </summary>
        /// <param name="cH_Trust"></param>
        public static void AddCH_HotProessTrust(Model.HJGL_CH_HotProessTrust cH_Trust)
        {
            // Copies only the listed fields. IsPrint is not set, and CreateDate is stamped with
            // the current time, replacing any value on the argument.
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HotProessTrust newCH_Trust = new Model.HJGL_CH_HotProessTrust();
            newCH_Trust.HotProessTrustId = cH_Trust.HotProessTrustId;
            newCH_Trust.ProjectId = cH_Trust.ProjectId;
            newCH_Trust.HotProessTrustCode = cH_Trust.HotProessTrustCode;
            newCH_Trust.ProjectName = cH_Trust.ProjectName;
            newCH_Trust.ConstructionNo = cH_Trust.ConstructionNo;
            newCH_Trust.TrustUnitId = cH_Trust.TrustUnitId;
            newCH_Trust.TrstManId = cH_Trust.TrstManId;
            newCH_Trust.CreateDate = System.DateTime.Now;
            newCH_Trust.TrustType = cH_Trust.TrustType;
            db.HJGL_CH_HotProessTrust.InsertOnSubmit(newCH_Trust);
            db.SubmitChanges();
        }
        /// <summary>
        /// 更新口件热处理委托信息
        /// </summary>
        /// <param name="cH_Trust"></param>
        public static void UpdateCH_HotProessTrust(Model.HJGL_CH_HotProessTrust cH_Trust)
        {
            Model.SGGLDB db = Funs.DB;
            // A missing header is ignored without error. ProjectId, TrustType and CreateDate are
            // not changed here, so they keep the values set on insert.
            Model.HJGL_CH_HotProessTrust updateCH_Trust = db.HJGL_CH_HotProessTrust.FirstOrDefault(e => e.HotProessTrustId == cH_Trust.HotProessTrustId);
            if (updateCH_Trust != null)
            {
                updateCH_Trust.HotProessTrustCode = cH_Trust.HotProessTrustCode;
                updateCH_Trust.ProjectName = cH_Trust.ProjectName;
                updateCH_Trust.ConstructionNo = cH_Trust.ConstructionNo;
                updateCH_Trust.TrustUnitId = cH_Trust.TrustUnitId;
                updateCH_Trust.TrstManId = cH_Trust.TrstManId;
                updateCH_Trust.IsPrint = cH_Trust.IsPrint;
                db.SubmitChanges();
            }
        }
        #endregion
        #region DeleteリCH_HotProessTrustByCH_HotProessTrustID删除口件热处理委托信息
        /// <summary>
        /// 删除口件热处理委托信息
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        public static void DeleteCH_HotProessTrustByCH_HotProessTrustID(string hotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            // Removes the header row only; item rows with this HotProessTrustId are not touched by
            // this method.
            Model.HJGL_CH_HotProessTrust deleteCH_Trust = db.HJGL_CH_HotProessTrust.FirstOrDefault(e => e.HotProessTrustId == hotProessTrustId);
            if (deleteCH_Trust != null)
            {
                db.HJGL_CH_HotProessTrust.DeleteOnSubmit(deleteCH_Trust);
                db.SubmitChanges();
            }
        }
        #endregion
        #region DeleteリCH_HotProessTrustItemByCH_HotProessTrustID删除口件热处理委托详情
        /// <summary>
        /// 删除口件热处理委托详情
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        public static void DeleteCH_HotProessTrustItemByCH_HotProessTrustID(string hotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            var deleteCH_TrustItem = from x in db.HJGL_CH_HotProessTrustItem where x.HotProessTrustId == hotProessTrustId select x;
            if (deleteCH_TrustItem != null)
            {
                
                // Before the items are deleted, WriteBackHotProessTrustDate is called with a null
                // date for each item's joint. The query is enumerated here and again by
                // DeleteAllOnSubmit.
                foreach (var item in deleteCH_TrustItem)
                {
                    HJGL_PW_JointInfoService.WriteBackHotProessTrustDate(item.JOT_ID, null);
                }
                db.HJGL_CH_HotProessTrustItem.DeleteAllOnSubmit(deleteCH_TrustItem);
                db.SubmitChanges();
            }
        }
        #endregion

        #region 增加口件热处理委托详情
        /// <summary>
        /// 增加口件热处理委托详情
        /// </summary>
        /// <param name="trustItem"></param>
        public static void AddCH_HotProessTrustItem(Model.HJGL_CH_HotProessTrustItem trustItem)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HotProessTrustItem newTrustItem = new Model.HJGL_CH_HotProessTrustItem();
            // The item id is always newly generated, and any id on the argument is ignored.
            newTrustItem.HotProessTrustItemId = SQLHelper.GetNewID(typeof(Model.HJGL_CH_HotProessTrustItem));
            newTrustItem.HotProessTrustId = trustItem.HotProessTrustId;
            newTrustItem.JOT_ID = trustItem.JOT_ID;
            newTrustItem.ProessTypes = trustItem.ProessTypes;
            newTrustItem.TrustDate = trustItem.TrustDate;
            newTrustItem.IsComplete = trustItem.IsComplete;
            newTrustItem.Remark = trustItem.Remark;
            newTrustItem.TrustItemID = trustItem.TrustItemID;
            newTrustItem.HardTestResultId = trustItem.HardTestResultId;
            newTrustItem.HardRepairMark = trustItem.HardRepairMark;
            // Duplicate rule: the same joint, the same process-types string and the same
            // commission mean the insert is skipped without notice. The string comparison is
            // exact, so "1|2" and "2|1" count as different items.
            var isNew = Funs.DB.HJGL_CH_HotProessTrustItem.FirstOrDefault(x => x.JOT_ID == newTrustItem.JOT_ID && x.ProessTypes == newTrustItem.ProessTypes && x.HotProessTrustId == newTrustItem.HotProessTrustId);
            if (isNew == null)
            {
                db.HJGL_CH_HotProessTrustItem.InsertOnSubmit(newTrustItem);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 增加对焊口热处理委托状态的维护
        /// </summary>
        /// <param name="JOT_ID"></param>
        /// <param name="type"></param>
        public static void UpdateJOT_TrustFlag(string JOT_ID, string type)
        {
            // Type "1" moves the flag forward through ""/"00", "01", "02", "11", "12", "21", "22";
            // "22" stays unchanged. Any other type moves one step back, and every value not
            // listed, including "01", "00" and empty, becomes "00". For example, "11" becomes "12"
            // with type "1" and "02" otherwise.
            Model.HJGL_PW_JointInfo jot = Funs.DB.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == JOT_ID);
            if (jot != null)
            {
                if (type == "1")  ///委托
                {
                    if (string.IsNullOrEmpty(jot.JOT_TrustFlag) || jot.JOT_TrustFlag == "00")
                    {
                        jot.JOT_TrustFlag = "01";
                    }
                    else if (jot.JOT_TrustFlag == "01")
                    {
                        jot.JOT_TrustFlag = "02";

                    }
                    else if (jot.JOT_TrustFlag == "02")
                    {
                        jot.JOT_TrustFlag = "11";

                    }
                    else if (jot.JOT_TrustFlag == "11")
                    {
                        jot.JOT_TrustFlag = "12";

                    }
                    else if (jot.JOT_TrustFlag == "12")
                    {
                        jot.JOT_TrustFlag = "21";

                    }
                    else if (jot.JOT_TrustFlag == "21")
                    {
                        jot.JOT_TrustFlag = "22";
                    }
                }
                else
                {
                    if (jot.JOT_TrustFlag == "22")
                    {
                        jot.JOT_TrustFlag = "21";
                    }
                    else if (jot.JOT_TrustFlag == "21")
                    {
                        jot.JOT_TrustFlag = "12";
                    }
                    else if (jot.JOT_TrustFlag == "12")
                    {
                        jot.JOT_TrustFlag = "11";
                    }
                    else if (jot.JOT_TrustFlag == "11")
                    {
                        jot.JOT_TrustFlag = "02";
                    }
                    else if (jot.JOT_TrustFlag == "02")
                    {
                        jot.JOT_TrustFlag = "01";
                    }
                    else
                    {
                        jot.JOT_TrustFlag = "00";
                    }
                }
            }
            // Submits even when the joint was not found, in which case nothing has changed.
            Funs.DB.SubmitChanges();
        }

        /// <summary>
        /// 校验热处理委托单号是否重复
        /// </summary>
        /// <param name="trustCode"></param>
        /// <returns></returns>
        public static bool IsExistTrustCode(string trustCode, string trustID, string projectId)
        {
            // Excludes trustID itself, so saving an existing header with its own unchanged code is
            // not reported as a duplicate. Pass the header's own id when editing.
            Model.HJGL_CH_HotProessTrust cH_Trust = Funs.DB.HJGL_CH_HotProessTrust.FirstOrDefault(x => x.HotProessTrustCode == trustCode && x.ProjectId == projectId && x.HotProessTrustId != trustID);
            if (cH_Trust != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// 根据委托单ID判断需要进行哪种处理
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        /// <param name="hotProessTrustItemId"></param>
        /// <returns></returns>
        public static ListItem[] GetNeedProessTypes(string jointProessTypes, List<string> doProessTypes, string hotProessTrustId, string jotId, string hotProessTrustItemId)
        {
            //首次委托
            if (string.IsNullOrEmpty(hotProessTrustId))
            {
                // An empty hotProessTrustId means a first commission. The options are the joint's
                // required types minus those already done. For example, "1|2|4" with done ["2"]
                // gives codes 1 and 4. Null is returned when the joint has no required types.
                if (!string.IsNullOrEmpty(jointProessTypes))
                {
                    List<string> result = jointProessTypes.Split('|').ToList();  //从口数据中获取的热处理要求
                    foreach (var item in doProessTypes)  //排除已经处理的热处理类型
                    {
                        // List.Remove deletes only the first match. A type listed twice in the
                        // joint string therefore still appears once after one matching done entry.
                        result.Remove(item);
                    }
                    //目标数据转换
                    ListItem[] items = new ListItem[result.Count()];
                    for (int i = 0; i < result.Count(); i++)
                    {
                        // The text comes from GetProessTypesName and the value is the raw code. An
                        // unknown code gets empty text but keeps its value.
                        items[i] = new ListItem(GetProessTypesName(result[i]), result[i].ToString());
                    }
                    return items;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Only hotProessTrustItemId selects the row; hotProessTrustId only chooses this
                // branch. All of the item's stored types are offered without excluding done ones,
                // and null is returned when the item does not exist.
                var closestTrustItem = Funs.DB.HJGL_CH_HotProessTrustItem.Where(x => x.HotProessTrustItemId == hotProessTrustItemId).FirstOrDefault();
                if (closestTrustItem != null)
                {
                    List<string> resultArry = closestTrustItem.ProessTypes.Split('|').ToList();
                    ListItem[] resultItems = new ListItem[resultArry.Count()];
                    for (int i = 0; i < resultArry.Count(); i++)
                    {
                        resultItems[i] = new ListItem(GetProessTypesName(resultArry[i]), resultArry[i].ToString());
                    }
                    return resultItems;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 根据委托单ID判断需要进行哪种处理
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        /// <param name="hotProessTrustItemId"></param>
        /// <returns></returns>
        public static ListItem[] GetWeldNeedProessTypes(string jointProessTypes, List<string> doProessTypes, string hotProessTrustId, string jotId, string hotProessTrustItemId)
        {
            //首次委托
            if (string.IsNullOrEmpty(hotProessTrustId))
            {
                // Same first-commission rule as GetNeedProessTypes: required types minus done
                // types, or null when the joint string is empty.
                if (!string.IsNullOrEmpty(jointProessTypes))
                {
                    List<string> result = jointProessTypes.Split('|').ToList();  //从口数据中获取的热处理要求
                    foreach (var item in doProessTypes)  //排除已经处理的热处理类型
                    {
                        // As above, each done type removes only its first occurrence from the
                        // list.
                        result.Remove(item);
                    }
                    //目标数据转换
                    ListItem[] items = new ListItem[result.Count()];
                    for (int i = 0; i < result.Count(); i++)
                    {
                        items[i] = new ListItem(GetProessTypesName(result[i]), result[i].ToString());
                    }
                    return items;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Unlike GetNeedProessTypes, the existing item is read from
                // PV_CH_HotProessTrustItem rather than HJGL_CH_HotProessTrustItem, so item ids
                // from the other table will not match here.
                var closestTrustItem = Funs.DB.PV_CH_HotProessTrustItem.Where(x => x.HotProessTrustItemId == hotProessTrustItemId).FirstOrDefault();
                if (closestTrustItem != null)
                {
                    // The stored string is split on '|' in the same way, so an item saved as "1|3"
                    // offers codes 1 and 3.
                    List<string> resultArry = closestTrustItem.ProessTypes.Split('|').ToList();
                    ListItem[] resultItems = new ListItem[resultArry.Count()];
                    for (int i = 0; i < resultArry.Count(); i++)
                    {
                        resultItems[i] = new ListItem(GetProessTypesName(resultArry[i]), resultArry[i].ToString());
                    }
                    return resultItems;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// 热处理类型转换
        /// </summary>
        /// <param name="proessType"></param>
        /// <returns></returns>
        public static string GetProessTypesName(string proessType)
        {
            // Codes "1" to "5" map to fixed names. Any other input, including null or codes with
            // spaces, returns an empty string.
            string proessName = string.Empty;
            if (proessType == "1")
            {
                proessName = "预热";
            }
            else if (proessType == "2")
            {
                proessName = "消氢";
            }
            else if (proessType == "3")
            {
                proessName = "后热";
            }
            else if (proessType == "4")
            {
                proessName = "消应力热处理";
            }
            else if (proessType == "5")
            {
                proessName = "稳定化处理";
            }
            return proessName;
        }

        /// <summary>
        /// 热处理类型转换
        /// </summary>
        /// <param name="proessTypesName"></param>
        /// <returns></returns>
        public static string GetProessTypesId(string proessTypesName)
        {
            // Reverse of GetProessTypesName using the same five names. The match is exact, so a
            // name with extra spaces or any unknown name returns an empty string.
            string proessName = string.Empty;
            if (proessTypesName == "预热")
            {
                proessName = "1";
            }
            else if (proessTypesName == "消氢")
            {
                proessName = "2";
            }
            else if (proessTypesName == "后热")
            {
                proessName = "3";
            }
            else if (proessTypesName == "消应力热处理")
            {
                proessName = "4";
            }
            else if (proessTypesName == "稳定化处理")
            {
                proessName = "5";
            }
            return proessName;
        }
    }
}
