/*
 * Manages heat-treatment records, their per-joint items and each joint's IS_Proess flag, using
 * LINQ to SQL on the context from Funs.DB. Records live in HJGL_HotProess and items in
 * HJGL_HotProessItem. Adding an item sets its joint's IS_Proess to "1", and deleting items by
 * HotProessId sets it back to "0"; both go through UpdateJointInfo. AddHotProessItem inserts an
 * item only when HJGL_CH_HotProessTrustService finds a trust item for the same trust id and joint.
 * GetSortIndex supplies the next SortIndex for a trust, joint and process type, and the count and
 * duplicate-number queries support lookups and validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// All members are static and hold no state of their own; every write ends with SubmitChanges
    /// on the context taken from Funs.DB.
    /// </summary>
    public class HJGL_HotProessManageEditService
    {
        /// <summary>
        /// 根据热处理ID获取热处理信息
        /// </summary>
        /// <param name="HotProessId">热处理ID</param>
        /// <returns>热处理信息</returns>
        public static Model.HJGL_HotProess GetHotProessByID(string HotProessId)
        {
            // Returns null when no record has this id.
            return Funs.DB.HJGL_HotProess.FirstOrDefault(e => e.HotProessId == HotProessId);
        }

        /// <summary>
        /// 根据热处理单ID获取热处理信息
        /// </summary>
        /// <param name="HotProessTrustId">热处理单ID</param>
        /// <returns>热处理信息</returns>
        public static Model.HJGL_HotProess GetHotProessByHotProessTrustId(string HotProessTrustId)
        {
            // No ordering is applied, so if several records share the trust id, whichever row the
            // database returns first is used; null when there is none.
            return Funs.DB.HJGL_HotProess.FirstOrDefault(e => e.HotProessTrustId == HotProessTrustId);
        }       

        /// <summary>
        /// 获取顺序
        /// </summary>
        public static int GetSortIndex(string HotProessTrustId, string jot_id, string proessTypes)
        {
            // Starting value used when no item exists yet for this trust, joint and process type.
            int SortIndex = 1;
            // Sorted descending so that the first row carries the largest SortIndex in the group.
            var Numbers = (from x in Funs.DB.HJGL_HotProessItem
                           where x.HotProessTrustId == HotProessTrustId && x.JOT_ID == jot_id &&
                           x.ProessTypes == proessTypes
                           orderby x.SortIndex descending
                           select x);

            if (Numbers.Count() > 0)
            {
                // Continues from the highest existing index without filling gaps: with indexes 1,
                // 2 and 5 the result is 6, and with no rows the method returns 1.
                SortIndex = Funs.GetNewIntOrZero(Numbers.First().SortIndex.ToString()) + 1;
            }

            return SortIndex;
        }

        /// <summary>
        /// 根据热处理ID获取热处理信息
        /// </summary>
        /// <param name="hotProessId">热处理ID</param>
        /// <returns>热处理信息</returns>
        public static List<Model.View_HotProessItem> GetViewHotProessItemListByID(string hotProessId)
        {
            // Yields an empty list, not null, when the record has no items.
            return (from x in Funs.DB.View_HotProessItem
                    where x.HotProessId == hotProessId
                    select x).ToList();
        }

        /// <summary>
        /// 根据焊口编号获取热处理信息
        /// </summary>
        /// <param name="jot_ID">焊口编号</param>
        /// <returns>热处理信息</returns>
        public static Model.View_HotProessItem GetViewHotProessItemByJOT_ID(string jot_ID)
        {
            // Returns the first view row for the joint with no ordering, so a joint with several
            // heat-treatment items yields an arbitrary one of them.
            return Funs.DB.View_HotProessItem.FirstOrDefault(x => x.JOT_ID == jot_ID);
        }

        /// <summary>
        /// 根据热处理项ID获取热处理项信息
        /// </summary>
        /// <param name="hotProessItemId">热处理项ID</param>
        public static Model.HJGL_HotProessItem GetHotProessItemByHotProessItemId(string hotProessItemId)
        {
            // Returns null when no item has this id.
            return Funs.DB.HJGL_HotProessItem.FirstOrDefault(x => x.HotProessItemId == hotProessItemId);
        }

        /// <summary>
        /// 添加热处理
        /// </summary>
        public static void AddHotProess(Model.HJGL_HotProess hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies each field into a fresh entity, so the caller's object is never attached to
            // the context; no id is generated here, so the caller must set HotProessId.
            Model.HJGL_HotProess newHotProess = new Model.HJGL_HotProess();
            newHotProess.HotProessId = hotProess.HotProessId;
            newHotProess.HotProessNo = hotProess.HotProessNo;
            newHotProess.ProessDate = hotProess.ProessDate;
            newHotProess.ProjectId = hotProess.ProjectId;
            newHotProess.InstallationId = hotProess.InstallationId;
            newHotProess.UnitId = hotProess.UnitId;
            newHotProess.Tabler = hotProess.Tabler;
            newHotProess.Remark = hotProess.Remark;            
            newHotProess.ProessMethod = hotProess.ProessMethod;
            newHotProess.ProessEquipment = hotProess.ProessEquipment;
            newHotProess.NDTMethod = hotProess.NDTMethod;
            newHotProess.NDTRate = hotProess.NDTRate;
            newHotProess.Standards = hotProess.Standards;
            newHotProess.InspectionNum = hotProess.InspectionNum;
            newHotProess.CheckNum = hotProess.CheckNum;
            newHotProess.TestWeldNum = hotProess.TestWeldNum;
            newHotProess.Sendee = hotProess.Sendee;
            newHotProess.CheckUnitId = hotProess.CheckUnitId;
            newHotProess.HotProessTrustId = hotProess.HotProessTrustId;
            db.HJGL_HotProess.InsertOnSubmit(newHotProess);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改热处理
        /// </summary>
        public static void UpdateHotProess(Model.HJGL_HotProess hotProess)
        {
            Model.SGGLDB db = Funs.DB;
            // When no record has the id, nothing is written and no error is raised.
            Model.HJGL_HotProess newHotProess = db.HJGL_HotProess.FirstOrDefault(e => e.HotProessId == hotProess.HotProessId);
            if (newHotProess != null)
            {
                // The key is reassigned to the same value it was looked up by, so it never
                // changes.
                newHotProess.HotProessId = hotProess.HotProessId;
                newHotProess.HotProessNo = hotProess.HotProessNo;
                newHotProess.ProessDate = hotProess.ProessDate;
                newHotProess.ProjectId = hotProess.ProjectId;
                newHotProess.InstallationId = hotProess.InstallationId;
                newHotProess.UnitId = hotProess.UnitId;
                newHotProess.Tabler = hotProess.Tabler;
                newHotProess.Remark = hotProess.Remark;                
                newHotProess.ProessMethod = hotProess.ProessMethod;
                newHotProess.ProessEquipment = hotProess.ProessEquipment;
                newHotProess.NDTMethod = hotProess.NDTMethod;
                newHotProess.NDTRate = hotProess.NDTRate;
                newHotProess.Standards = hotProess.Standards;
                newHotProess.InspectionNum = hotProess.InspectionNum;
                newHotProess.CheckNum = hotProess.CheckNum;
                newHotProess.TestWeldNum = hotProess.TestWeldNum;
                newHotProess.Sendee = hotProess.Sendee;
                newHotProess.CheckUnitId = hotProess.CheckUnitId;
                newHotProess.HotProessTrustId = hotProess.HotProessTrustId;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除热处理
        /// </summary>
        public static void DeleteHotProessByHotProessID(string hotProessID)
        {
            Model.SGGLDB db = Funs.DB;
            // Deletes only the record row; its items are removed separately through the
            // item-deletion methods.
            Model.HJGL_HotProess newHotProess = db.HJGL_HotProess.FirstOrDefault(e => e.HotProessId == hotProessID);
            if (newHotProess != null)
            {
                db.HJGL_HotProess.DeleteOnSubmit(newHotProess);
                db.SubmitChanges();
            }
        }
        
        /// <summary>
        /// 根据热处理ID删除关联焊口
        /// </summary>
        public static void DeleteHotProessItemByHotProessId(string HotProessId)
        {
            Model.SGGLDB db = Funs.DB;
            var newHotProess = from x in db.HJGL_HotProessItem
                                where x.HotProessId == HotProessId
                                select x;
            if (newHotProess != null)
            {
                // Each joint is flagged "0" before the item rows are removed, so joints no longer
                // show as heat-treated once their items are gone.
                foreach (var item in newHotProess)
                {
                    UpdateJointInfo(new Model.HJGL_PW_JointInfo
                    {
                        JOT_ID = item.JOT_ID,
                        IS_Proess = "0"
                    });
                }
                // The query is enumerated again here, so the items deleted are the ones matching
                // HotProessId at this point.
                db.HJGL_HotProessItem.DeleteAllOnSubmit(newHotProess);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据委托单ID删除关联焊口
        /// </summary>
        public static void DeleteHotProessItemByHotProessTrustId(string HotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            var newHotProess = from x in db.HJGL_HotProessItem
                               where x.HotProessTrustId == HotProessTrustId
                               select x;
            if (newHotProess != null)
            {
                // Unlike deletion by HotProessId, this leaves the joints' IS_Proess flags
                // unchanged.
                db.HJGL_HotProessItem.DeleteAllOnSubmit(newHotProess);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据关联焊口ID删除关联焊口
        /// </summary>
        /// <param name="HotProessItemId">关联焊口ID</param>
        public static void DeleteHotProessItemByHotProessItemId(string HotProessItemId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_HotProessItem newHotProess = db.HJGL_HotProessItem.Where(x => x.HotProessItemId == HotProessItemId).FirstOrDefault();
            // A missing id leaves the table unchanged.
            if (newHotProess != null)
            {
                db.HJGL_HotProessItem.DeleteOnSubmit(newHotProess);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加关联焊口
        /// </summary>
        /// <param name="HJGL_HotProessItem">关联焊口</param>
        /// <param name="HotProessNo">热处理单编号</param>
        /// <param name="date">日期</param>
        public static void AddHotProessItem(Model.HJGL_HotProessItem HJGL_HotProessItem,string HotProessNo,string date)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_HotProessItem newProrcessItem = new Model.HJGL_HotProessItem();
            // A caller-supplied id is kept; a null or empty one is replaced with a new id from
            // SQLHelper.GetNewID.
            if (!string.IsNullOrEmpty(HJGL_HotProessItem.HotProessItemId))
            {
                newProrcessItem.HotProessItemId = HJGL_HotProessItem.HotProessItemId;
            }
            else
            {
                newProrcessItem.HotProessItemId = SQLHelper.GetNewID(typeof(Model.HJGL_HotProessItem));
            }
            newProrcessItem.HotProessId = HJGL_HotProessItem.HotProessId;
            newProrcessItem.JOT_ID = HJGL_HotProessItem.JOT_ID;
            newProrcessItem.PointCount = HJGL_HotProessItem.PointCount;
            newProrcessItem.RequiredT = HJGL_HotProessItem.RequiredT;
            newProrcessItem.ActualT = HJGL_HotProessItem.ActualT;
            newProrcessItem.ProessTypes = HJGL_HotProessItem.ProessTypes;
            newProrcessItem.RequestTime = HJGL_HotProessItem.RequestTime;
            newProrcessItem.ActualTime = HJGL_HotProessItem.ActualTime;
            newProrcessItem.RecordChartNo = HJGL_HotProessItem.RecordChartNo;
            newProrcessItem.HardnessReportNo = HJGL_HotProessItem.HardnessReportNo;
            newProrcessItem.HotProessTrustId = HJGL_HotProessItem.HotProessTrustId;
            newProrcessItem.HotProessDate = HJGL_HotProessItem.HotProessDate;
            newProrcessItem.SortIndex = HJGL_HotProessItem.SortIndex;
            newProrcessItem.Remark = HJGL_HotProessItem.Remark;
            // Looks up the trust item for this trust and joint; the item is stored only if the
            // joint is part of that trust.
            var CH = BLL.HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByHotProessTrustIdAndJotId(HJGL_HotProessItem.HotProessTrustId, HJGL_HotProessItem.JOT_ID);
            // Without a matching trust item, nothing is inserted and the joint flag is left alone,
            // with no error reported.
            if (CH != null)
            {
                db.HJGL_HotProessItem.InsertOnSubmit(newProrcessItem);
                db.SubmitChanges();
                // The joint is flagged "1" only after the item row has been submitted.
                UpdateJointInfo(new Model.HJGL_PW_JointInfo
                {
                    JOT_ID = HJGL_HotProessItem.JOT_ID,
                    IS_Proess = "1"
                });
            }
        }

        /// <summary>
        /// 修改焊口信息
        /// </summary>
        /// <param name="jointInfo">焊口信息</param>
        public static void UpdateJointInfo(Model.HJGL_PW_JointInfo jointInfo)
        {
            Model.SGGLDB db = Funs.DB;
            // Only IS_Proess is copied from the argument; its other fields are ignored, and a
            // joint id that matches no row changes nothing.
            Model.HJGL_PW_JointInfo newJointInfo = db.HJGL_PW_JointInfo.FirstOrDefault(e => e.JOT_ID == jointInfo.JOT_ID);
            if (newJointInfo != null)
            {
                newJointInfo.IS_Proess = jointInfo.IS_Proess;
                db.SubmitChanges();
            }
        }
        
        /// <summary>
        /// 根据单位查询
        /// </summary>
        public static int GetHotProessByUnitId(string unitId)
        {
            // Loads every matching record into memory and counts the list, so the result is the
            // number of records for the unit, 0 when there are none.
            var userIS = Funs.DB.HJGL_HotProess.Where(x => x.UnitId == unitId).ToList();
            return userIS.Count();
        }

        /// <summary>
        /// 根据安装单位查询
        /// </summary>
        public static int GetHotProessByInstallationId(string installationId)
        {
            // Same counting approach as by unit, filtered on InstallationId instead.
            var userIS = Funs.DB.HJGL_HotProess.Where(x => x.InstallationId == installationId).ToList();
            return userIS.Count();
        }

        /// <summary>
        /// 根据焊口号查询
        /// </summary>
        public static int GetHotProessByJotId(string jotno)
        {
            // Matches on the joint's JOT_JointNo, not its id, and returns one count per item; a
            // joint number with two items, or shared by two joints each with one item, gives 2.
            var userIS = from x in Funs.DB.HJGL_HotProessItem
                         join y in Funs.DB.HJGL_PW_JointInfo on x.JOT_ID equals y.JOT_ID
                         where y.JOT_JointNo == jotno
                         select x;
            return userIS.ToList().Count();
        }

        /// <summary>
        /// 判断热处理编号是否存在
        /// </summary>
        public static bool IsExistHotProessNO(string hotProessNo, string hotProessId, string projectId)
        {
            // The record with the given id is excluded, so saving a record under its own number is
            // not a duplicate. For example, if record A holds number N in project P, the check for
            // N with A's id and P returns false, and with any other id it returns true.
            if (Funs.DB.HJGL_HotProess.FirstOrDefault(x => x.HotProessNo == hotProessNo && x.ProjectId == projectId && x.HotProessId != hotProessId)!=null)
            {
                return true;
            }
            return false;
        }
    }
}
