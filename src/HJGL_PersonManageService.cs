/*
 * Reads and writes welder rows in the HJGL_BS_Welder table through the LINQ to SQL context
 * returned by Funs.DB. The class holds no state of its own. Add, update, fingerprint,
 * face-training and delete calls each keep one context in a local, so the lookup and SubmitChanges
 * run on the same object. Update, fingerprint, face-training and delete calls do nothing when no
 * row has the given WED_ID. Read calls return single entities, counts, duplicate checks, or
 * ListItem arrays for drop-downs built by joining Project_Welder to HJGL_BS_Welder.
 */
using System.Linq;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using Model;

namespace BLL
{
    /// <summary>
    /// 焊工信息服务
    /// </summary>
    public class HJGL_PersonManageService
    {
        #region 根据身份证查询焊工信息
        /// <summary>
        /// 根据身份证查询焊工信息
        /// </summary>
        /// <param name="identityCard"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Welder GetWelderByIdentityCard(string identityCard)
        {
            // Only on-guard welders (WED_IfOnGuard true) match, and there is no ordering, so if
            // several rows share the card the query decides which one comes back. Returns null
            // when none match.
            return Funs.DB.HJGL_BS_Welder.FirstOrDefault(e => e.IdentityCard == identityCard && e.WED_IfOnGuard == true);
        }
        #endregion

        #region 添加焊工
        /// <summary>
        /// 添加焊工
        /// </summary>
        /// <param name="welder"></param>
        public static void AddBSWelder(Model.HJGL_BS_Welder welder)
        {
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is filled instead of inserting the caller's object, so fields not
            // copied here, such as AttachUrl, IsFaceTrain and MyFinger, start at their defaults.
            Model.HJGL_BS_Welder newDetail = new Model.HJGL_BS_Welder();
            // The key comes from SQLHelper.GetNewID, so any WED_ID set on the argument is ignored.
            newDetail.WED_ID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_Welder));
            newDetail.WED_Code = welder.WED_Code;
            newDetail.WED_Name = welder.WED_Name;
            newDetail.WED_Unit = welder.WED_Unit;
            newDetail.EDU_ID = welder.EDU_ID;
            newDetail.WED_Sex = welder.WED_Sex;
            newDetail.RecordDate = welder.RecordDate;
            newDetail.WED_Birthday = welder.WED_Birthday;
            newDetail.LimitDate = welder.LimitDate;
            newDetail.WED_WorkCode = welder.WED_WorkCode;
            newDetail.WED_Class = welder.WED_Class;
            newDetail.WED_IfOnGuard = welder.WED_IfOnGuard;
            newDetail.WED_Remark = welder.WED_Remark;
            newDetail.ThicknessMin = welder.ThicknessMin;
            newDetail.ThicknessMax = welder.ThicknessMax;
            newDetail.SizesMax = welder.SizesMax;
            newDetail.SizesMin = welder.SizesMin;
            newDetail.ProjectId = welder.ProjectId;
            newDetail.IdentityCard = welder.IdentityCard;
            newDetail.SignatureUrl = welder.SignatureUrl;
            newDetail.MaxHanTiao = welder.MaxHanTiao;
            newDetail.MaxWeldingWire = welder.MaxWeldingWire;
            newDetail.IsOAM = welder.IsOAM;
            // InsertOnSubmit only queues the row; it reaches the database when SubmitChanges runs
            // on this same context.
            db.HJGL_BS_Welder.InsertOnSubmit(newDetail);
            db.SubmitChanges();
        }
        #endregion

        #region 更新焊工
        /// <summary>
        /// 更新焊工
        /// </summary>
        /// <param name="welder"></param>
        public static void UpdateBSWelder(Model.HJGL_BS_Welder welder)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is located by the argument's WED_ID. An unknown id leaves the table
            // unchanged and raises nothing.
            Model.HJGL_BS_Welder newDetail = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == welder.WED_ID);
            if (newDetail != null)
            {
                // Every listed field is overwritten, nulls included, so callers must pass a fully
                // loaded welder. ProjectId and MyFinger are not touched here.
                newDetail.WED_Code = welder.WED_Code;
                newDetail.WED_Name = welder.WED_Name;
                newDetail.WED_Unit = welder.WED_Unit;
                newDetail.EDU_ID = welder.EDU_ID;
                newDetail.WED_Sex = welder.WED_Sex;
                newDetail.RecordDate = welder.RecordDate;
                newDetail.WED_Birthday = welder.WED_Birthday;
                newDetail.LimitDate = welder.LimitDate;
                newDetail.WED_WorkCode = welder.WED_WorkCode;
                newDetail.WED_Class = welder.WED_Class;
                newDetail.WED_IfOnGuard = welder.WED_IfOnGuard;
                newDetail.WED_Remark = welder.WED_Remark;
                newDetail.ThicknessMin = welder.ThicknessMin;
                newDetail.ThicknessMax = welder.ThicknessMax;
                newDetail.SizesMax = welder.SizesMax;
                newDetail.SizesMin = welder.SizesMin;
                newDetail.IdentityCard = welder.IdentityCard;
                newDetail.AttachUrl = welder.AttachUrl;
                newDetail.SignatureUrl = welder.SignatureUrl;
                newDetail.IsFaceTrain = welder.IsFaceTrain;
                newDetail.MaxHanTiao = welder.MaxHanTiao;
                newDetail.MaxWeldingWire = welder.MaxWeldingWire;
                newDetail.IsOAM = welder.IsOAM;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 更新焊工
        /// </summary>
        /// <param name="welder"></param>
        public static void UpdateBSWelderItem(Model.HJGL_BS_Welder welder)
        {
            Model.SGGLDB db = Funs.DB;
            // Narrower update that changes only the thickness and size ranges and AttachUrl,
            // leaving every other column as stored.
            Model.HJGL_BS_Welder newDetail = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == welder.WED_ID);
            if (newDetail != null)
            {
                newDetail.ThicknessMin = welder.ThicknessMin;
                newDetail.ThicknessMax = welder.ThicknessMax;
                newDetail.SizesMax = welder.SizesMax;
                newDetail.SizesMin = welder.SizesMin;
                newDetail.AttachUrl = welder.AttachUrl;
                db.SubmitChanges();
            }
        }
        #endregion

        #region 焊工指纹采集
        /// <summary>
        /// 焊工指纹采集
        /// </summary>
        /// <param name="welderId"></param>
        /// <param name="myFinger"></param>
        public static void WelderFinger(string welderId, string myFinger)
        {
            Model.SGGLDB db = Funs.DB;
            // Stores the fingerprint string as given. GetFingerWelderList later selects welders by
            // this column being non-null.
            Model.HJGL_BS_Welder newDetail = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == welderId);
            if (newDetail != null)
            {
                newDetail.MyFinger = myFinger;
                db.SubmitChanges();
            }
        }
        #endregion

        #region 判断焊工编号是否存在
        /// <summary>
        /// 判断焊工编号是否存在
        /// </summary>
        /// <param name="wed_Code">焊工编号</param>
        public static bool IsExistWEDCode(string wed_Code, string id)
        {
            // A null id becomes "", so a new record excludes no row with a non-empty WED_ID. On
            // edit, passing the welder's own id skips its row. For example, welder "A" keeping
            // code "W01" gets false when no other row has "W01".
            if (id == null)
            {
                id = "";
            }
            // The search spans all welders, with no project or on-guard filter.
            HJGL_BS_Welder item = Funs.DB.HJGL_BS_Welder.FirstOrDefault(x => x.WED_Code == wed_Code && x.WED_ID != id);

            if (item != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 判断身份证号是否存在
        /// <summary>
        /// 判断身份证号是否存在
        /// </summary>
        public static bool IsExistIdentityCard(string identityCard, string id)
        {
            if (id == null)
            {
                id = "";
            }
            // Unlike GetWelderByIdentityCard, off-guard welders also count as duplicates here.
            HJGL_BS_Welder item = Funs.DB.HJGL_BS_Welder.FirstOrDefault(x => x.IdentityCard == identityCard && x.WED_ID != id);

            if (item != null)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 删除焊工
        /// <summary>
        /// 删除焊工
        /// </summary>
        /// <param name="WED_ID">焊工Id</param>
        public static void DeleteBSWelder(string WED_ID)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Welder newDetail = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == WED_ID);
            if (newDetail != null)
            {
                // The stored attachment is deleted first, then the row is queued for removal and
                // submitted.
                UploadFileService.DeleteFile(Funs.RootPath, newDetail.AttachUrl);
                db.HJGL_BS_Welder.DeleteOnSubmit(newDetail);
                db.SubmitChanges();
            }
        }
        #endregion

        #region 根据Id获取实体类
        /// <summary>
        /// Returns null when no row has the id. GetWelderByUsingPlan relies on this for its blank
        /// items.
        /// </summary>
        public static Model.HJGL_BS_Welder GetWelderByWenId(string wenid)
        {
            return Funs.DB.HJGL_BS_Welder.FirstOrDefault(x => x.WED_ID == wenid);
        }
        #endregion

        #region 根据使用计划单号获取焊工
        /// <summary>
        /// 根据使用计划单号获取焊工
        /// </summary>
        /// <param name="usingPlanId"></param>
        public static ListItem[] GetWelderByUsingPlan(string usingPlanId)
        {
            var usingPlan = from x in Funs.DB.Weld_UsingPlan where x.UsingPlanId == usingPlanId select x;
            // An unknown plan id yields null rather than an empty array.
            if (usingPlan.Count() > 0)
            {
                // Only the first matching plan is used. If UsingManOne or UsingManTwo names a
                // welder id with no row, its item is left blank.
                var welder = GetWelderByWenId(usingPlan.First().UsingManOne);
                // A second item is added only when UsingManTwo is non-empty, so the result has one
                // or two entries.
                if (!string.IsNullOrEmpty(usingPlan.First().UsingManTwo))
                {
                    var welder1 = GetWelderByWenId(usingPlan.First().UsingManTwo);
                    return new ListItem[] { new ListItem(welder?.WED_Name ?? "", welder?.WED_ID), new ListItem(welder1?.WED_Name ?? "", welder1?.WED_ID) };
                }

                return new ListItem[] { new ListItem(welder?.WED_Name ?? "", welder?.WED_ID) };
            }

            return null;
        }
        #endregion

        #region 根据单位Id获取焊工编号
        /// <summary>
        /// 根据单位Id获取焊工编号
        /// </summary>
        /// <param name="unitId"></param>
        public static ListItem[] GetWelderByUnit(string unitId)
        {
            // A welder enrolled in several projects yields one joined row per enrollment. The
            // filter is on the welder's own unit, not on any project.
            var welder = from x in Funs.DB.Project_Welder
                         join y in Funs.DB.HJGL_BS_Welder on x.WED_ID equals y.WED_ID
                         where y.WED_Unit == unitId
                         select new { x.WED_ID, y.WED_Code, y.WED_Name };
            // An empty result returns null, while the project-based lists below return an empty
            // array.
            if (welder.Count() > 0)
            {
                // Distinct over the (id, code, name) triple collapses the per-project duplicates
                // from the join.
                var wed = welder.Distinct().ToList();
                ListItem[] getWelder = new ListItem[wed.Count()];
                for (int i = 0; i < wed.Count(); i++)
                {
                    // Display text is "name(code)", for example "A(W01)", and the value is the
                    // welder id.
                    getWelder[i] = new ListItem(wed[i].WED_Name + "(" + wed[i].WED_Code + ")", wed[i].WED_ID);
                }
                return getWelder;
            }
            return null;
        }
        #endregion

        #region 根据项目Id获取焊工编号
        /// <summary>
        /// 根据项目Id获取焊工编号
        /// </summary>
        /// <param name="projectId"></param>
        public static ListItem[] GetProjectWelderCodeList(string projectId)
        {
            // Only project entries both selected and approved are included, sorted by welder code.
            var welder = from x in Funs.DB.Project_Welder
                         join y in Funs.DB.HJGL_BS_Welder on x.WED_ID equals y.WED_ID
                         where x.ProjectId == projectId && x.IsSelected == true && x.IsApprove == true
                         orderby y.WED_Code
                         select new { x.WED_ID, y.WED_Code, y.WED_Name };
            // The array is sized from a Count query, and the loop then fills it in the same sorted
            // order.
            ListItem[] getWelder = new ListItem[welder.Count()];
            int i = 0;
            foreach (var item in welder)
            {
                // This list uses WED_Code as the item value. GetProjectWelderList and
                // GetProjectWelderCodeListByUnitId use WED_ID instead.
                getWelder[i] = new ListItem(item.WED_Name + "(" + item.WED_Code + ")", item.WED_Code);
                i++;
            }
            return getWelder;
        }

        /// <summary>
        /// 根据项目Id获取焊工ListItem
        /// </summary>
        /// <param name="projectId"></param>
        public static ListItem[] GetProjectWelderList(string projectId)
        {
            // Same filter and order as GetProjectWelderCodeList, but each item's value is WED_ID.
            var welder = from x in Funs.DB.Project_Welder
                         join y in Funs.DB.HJGL_BS_Welder on x.WED_ID equals y.WED_ID
                         where x.ProjectId == projectId && x.IsSelected == true && x.IsApprove == true
                         orderby y.WED_Code
                         select new { x.WED_ID, y.WED_Code, y.WED_Name };
            ListItem[] getWelder = new ListItem[welder.Count()];
            int i = 0;
            foreach (var item in welder)
            {
                getWelder[i] = new ListItem(item.WED_Name + "(" + item.WED_Code + ")", item.WED_ID);
                i++;
            }
            return getWelder;
        }

        /// <summary>
        /// 根据项目Id、当前单位获取焊工编号
        /// </summary>
        /// <param name="projectId"></param>
        public static ListItem[] GetProjectWelderCodeListByUnitId(string projectId, string unitId)
        {
            // Adds a filter on the welder's unit to the selected-and-approved project filter.
            var welder = from x in Funs.DB.Project_Welder
                         join y in Funs.DB.HJGL_BS_Welder on x.WED_ID equals y.WED_ID
                         where x.ProjectId == projectId && x.IsSelected == true && x.IsApprove == true && y.WED_Unit == unitId
                         orderby y.WED_Code
                         select new { x.WED_ID, y.WED_Code, y.WED_Name };
            ListItem[] getWelder = new ListItem[welder.Count()];
            int i = 0;
            foreach (var item in welder)
            {
                getWelder[i] = new ListItem(item.WED_Name + "(" + item.WED_Code + ")", item.WED_ID);
                i++;
            }
            return getWelder;
        }
        #endregion

        #region 获取有指纹的焊工信息列表
        /// <summary>
        /// 获取有指纹的焊工信息列表
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_BS_Welder> GetFingerWelderList(string unitId)
        {
            // Returns welders of the unit that have a fingerprint stored through WelderFinger,
            // whether or not they are on guard.
            return Funs.DB.HJGL_BS_Welder.Where(x => x.WED_Unit == unitId && x.MyFinger != null).ToList();
        }
        #endregion

        #region 根据单位获取焊工人数
        /// <summary>
        /// 根据单位获取焊工人数
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static int GetPersonByUnitId(string unitId)
        {
            // Counts every welder of the unit, on guard or not. The rows are loaded with ToList
            // before counting.
            return Funs.DB.HJGL_BS_Welder.Where(x => x.WED_Unit == unitId).ToList().Count();
        }
        #endregion

        #region 根据员工基准点编号获取焊工人数
        /// <summary>
        /// 根据员工基准点编号获取焊工人数
        /// </summary>
        /// <param name="eduId"></param>
        /// <returns></returns>
        public static int GetPersonByeduId(string eduId)
        {
            // Counts all welders with this EDU_ID, with no unit or on-guard filter.
            return Funs.DB.HJGL_BS_Welder.Where(x => x.EDU_ID == eduId).ToList().Count();
        }
        #endregion

        #region 更新焊工是否进行人脸识别训练
        /// <summary>
        /// 更新焊工是否进行人脸识别训练
        /// </summary>
        /// <param name="welder"></param>
        public static void UpdateBSWelderIsFaceTrain(Model.HJGL_BS_Welder welder)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Welder newDetail = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == welder.WED_ID);
            if (newDetail != null)
            {
                // The flag is saved on the row found by WED_ID before the ID-card-wide update, so
                // that row is covered even without a card.
                newDetail.IsFaceTrain = welder.IsFaceTrain;
                db.SubmitChanges();//带入焊工身份证进行更新操作
                // After saving the passed flag, every welder row with the same ID card gets the
                // same flag. A welder with no ID card shares it with no other row.
                if (!string.IsNullOrEmpty(newDetail.IdentityCard))
                {
                    // ExecuteCommand passes {0} and {1} as SQL parameters. The statement runs
                    // outside the context's change tracking, so entities this context already
                    // loaded keep their old IsFaceTrain values.
                    db.ExecuteCommand("update HJGL_BS_Welder  set IsFaceTrain={0} where IdentityCard={1}", welder.IsFaceTrain, newDetail.IdentityCard);
                }
            }
        }
        #endregion
    }
}
