/*
 * Keeps the link between a material and a pipeline (ISO_ID) together with needed and used counts,
 * and proposes how stocked material is allocated to pipelines. GetViewMatchPipeMaterial loads the
 * project's storage rows that still hold stock and the view rows that still need material. It
 * assigns stock to each view row in pipeline-number order. It saves the result in the session, or
 * in a per-thread field when there is no session. GetViewMatchPipeMaterialList returns that saved
 * result, so it only has data after GetViewMatchPipeMaterial has run in the same session or
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    public static class HJGL_Match_PipeMaterialService
    {
        public static Model.HJGL_Match_PipeMaterial GetHJGL_Match_PipeMaterialByPipeMaterialId(string pipeMaterialId)
        {
            return Funs.DB.HJGL_Match_PipeMaterial.FirstOrDefault(e => e.PipeMaterialId == pipeMaterialId);
        }

        public static Model.HJGL_Match_PipeMaterial GetHJGL_Match_PipeMaterialByMaterialIdpipelineId(string materialId, string pipelineId)
        {
            return Funs.DB.HJGL_Match_PipeMaterial.FirstOrDefault(e => e.MaterialId == materialId && e.ISO_ID == pipelineId);
        }

        public static void AddHJGL_Match_PipeMaterial(Model.HJGL_Match_PipeMaterial pipeMaterial)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_PipeMaterial newPipeMaterial = new Model.HJGL_Match_PipeMaterial();
            // The key is generated here; the argument's PipeMaterialId is not used.
            newPipeMaterial.PipeMaterialId = SQLHelper.GetNewID(typeof(Model.HJGL_Match_PipeMaterial));
            newPipeMaterial.ProjectId = pipeMaterial.ProjectId;
            newPipeMaterial.MaterialId = pipeMaterial.MaterialId;
            newPipeMaterial.ISO_ID = pipeMaterial.ISO_ID;
            newPipeMaterial.NeedCount = pipeMaterial.NeedCount;
            newPipeMaterial.UsedCount = pipeMaterial.UsedCount;
            db.HJGL_Match_PipeMaterial.InsertOnSubmit(newPipeMaterial);
            db.SubmitChanges();
        }

        public static void UpdateHJGL_Match_PipeMaterial(Model.HJGL_Match_PipeMaterial pipeMaterial)
        {
            Model.SGGLDB db = Funs.DB;
            // ProjectId is not copied, so an update keeps the link's original project; an unknown
            // ID does nothing.
            Model.HJGL_Match_PipeMaterial newPipeMaterial = db.HJGL_Match_PipeMaterial.FirstOrDefault(e => e.PipeMaterialId == pipeMaterial.PipeMaterialId);
            if (newPipeMaterial != null)
            {
                newPipeMaterial.MaterialId = pipeMaterial.MaterialId;
                newPipeMaterial.ISO_ID = pipeMaterial.ISO_ID;
                newPipeMaterial.NeedCount = pipeMaterial.NeedCount;
                newPipeMaterial.UsedCount = pipeMaterial.UsedCount;
                db.SubmitChanges();
            }
        }

        public static void DeleteHJGL_Match_PipeMaterial(string PipeMaterialId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_PipeMaterial pipeMaterial = db.HJGL_Match_PipeMaterial.FirstOrDefault(e => e.PipeMaterialId == PipeMaterialId);
            if (pipeMaterial != null)
            {
                db.HJGL_Match_PipeMaterial.DeleteOnSubmit(pipeMaterial);
                db.SubmitChanges();
            }
        }

        public static bool IsExitHJGL_Match_PipeMaterialCode(string materialId, string pipelineId)
        {
            // True when any link of this material to this pipeline exists; no row is excluded, so
            // the row being edited also counts.
            int count = Funs.DB.HJGL_Match_PipeMaterial.Where(x => x.MaterialId == materialId && x.ISO_ID == pipelineId).Count();
            if (count > 0)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Serves as the fallback store when there is no HTTP context or session; because it is
        /// thread-static, each thread sees its own copy, which starts as null.
        /// </summary>
        [ThreadStatic]
        private static List<Model.HJGL_View_MatchPipeMaterial> viewMatchPipeMaterialList;

        /// <summary>
        /// 匹配记录查询（有会话时每个会话一个，否则每个线程一个）
        /// </summary>
        private static List<Model.HJGL_View_MatchPipeMaterial> ViewMatchPipeMaterialList
        {
            get
            {
                HttpContext context = HttpContext.Current;
                // The getter and setter pick the same store, session or thread field, so a value
                // written to one is never seen through the other.
                return context != null && context.Session != null ? context.Session["ViewMatchPipeMaterialList"] as List<Model.HJGL_View_MatchPipeMaterial> : viewMatchPipeMaterialList;
            }
            set
            {
                HttpContext context = HttpContext.Current;
                if (context != null && context.Session != null)
                {
                    context.Session["ViewMatchPipeMaterialList"] = value;
                }
                else
                {
                    viewMatchPipeMaterialList = value;
                }
            }
        }


        /// <summary> 
        /// 获取匹配记录
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_View_MatchPipeMaterial> GetViewMatchPipeMaterialList()
        {
            // Returns the result of the last GetViewMatchPipeMaterial call of the same session (of
            // the same thread outside a web request); null before the first call.
            return ViewMatchPipeMaterialList;
        }

        public static List<Model.HJGL_View_MatchPipeMaterial> GetViewMatchPipeMaterial(string projectId, string rbMatch)
        {

            List<Model.HJGL_View_MatchPipeMaterial> list = new List<Model.HJGL_View_MatchPipeMaterial>();
            // Only project rows with stock left are loaded, with a null count treated as 0:
            // InCount 10 with OutCount null gives 10 and is kept, while InCount 5 with OutCount 5
            // gives 0 and is dropped.
            List<Model.HJGL_Match_Storage> stors = Funs.DB.HJGL_Match_Storage.Where(x => x.ProjectId == projectId && ((x.InCount.HasValue ? x.InCount : 0) - (x.OutCount.HasValue ? x.OutCount : 0) > 0)).ToList();
            // With no stock at all, the empty list is still saved and returned.
            if (stors.Count() > 0)
            {
                // Ordering by pipeline number decides which pipeline gets stock first when a
                // material runs short.
                var view = Funs.DB.HJGL_View_MatchPipeMaterial.OrderBy(x => x.ISO_IsoNo);
                // Only view rows whose NeedCount exceeds UsedCount take part; the amount compared
                // against stock is NowNeedCount.
                List<Model.HJGL_View_MatchPipeMaterial> query = view.Where(x => x.ProjectId == projectId && x.NeedCount - x.UsedCount > 0).ToList();

                // The value "1" accepts only a storage row that covers the whole NowNeedCount; any
                // other value, null included, also accepts a row that covers part of it.
                if (rbMatch == "1")
                {
                    foreach (var viewItem in query)
                    {
                        Model.HJGL_Match_Storage matchLS = stors.FirstOrDefault(x =>
                        {
                            if (x.MaterialId == viewItem.MaterialId && ((x.InCount.HasValue ? x.InCount : 0) - (x.OutCount.HasValue ? x.OutCount : 0) >= viewItem.NowNeedCount))
                            {
                                return true;
                            }
                            return false;
                        });
                        // A view row that no single storage row can fully cover is left out of the
                        // result.
                        if (matchLS != null)
                        {
                            viewItem.MatchCount = viewItem.NowNeedCount.Value;
                            list.Add(viewItem);
                            // Raising OutCount lowers the stock left for later view rows, and
                            // adding the row back moves it to the end of stors, so later rows of
                            // that material try other storage rows first. Example: 10 in, 4 out
                            // and a need of 5 give MatchCount 5 and OutCount 9, which leaves 1.
                            stors.Remove(matchLS);
                            matchLS.OutCount = (matchLS.OutCount ?? 0) + viewItem.MatchCount;
                            stors.Add(matchLS);
                        }
                    }
                }
                else
                {
                    foreach (var viewItem in query)
                    {
                        // Takes the first row of this material that still has stock; a row that
                        // cannot cover the need is used partially below.
                        Model.HJGL_Match_Storage matchLS = stors.FirstOrDefault(x => x.MaterialId == viewItem.MaterialId && (x.InCount ?? 0) - (x.OutCount ?? 0) > 0);
                        if (matchLS != null)
                        {
                            // This is the stock left on the chosen row; for example, 10 in and 9
                            // out gives 1.
                            decimal kcshuli = (matchLS.InCount ?? 0) - (matchLS.OutCount ?? 0);
                            if (kcshuli >= viewItem.NowNeedCount)
                            {
                                viewItem.MatchCount = viewItem.NowNeedCount.Value;
                                list.Add(viewItem);
                                stors.Remove(matchLS);
                                matchLS.OutCount = (matchLS.OutCount ?? 0) + viewItem.MatchCount;
                                stors.Add(matchLS);
                            }
                            else
                            {
                                // The row's whole remainder is matched, and the row is dropped
                                // from stors rather than having its OutCount raised, so no later
                                // view row can use it; a need of 3 against a remainder of 1 gives
                                // MatchCount 1.
                                viewItem.MatchCount = kcshuli;
                                list.Add(viewItem);
                                stors.Remove(matchLS);
                            }
                        }
                    }
                }
            }

            // The result is saved so that GetViewMatchPipeMaterialList can return it without
            // recomputing.
            ViewMatchPipeMaterialList = list;

            return list;
        }
    }
}
