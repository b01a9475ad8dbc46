/*
 * Reads and maintains the audit flow steps in the AudiFlow table, where each step belongs to a
 * flow module, has a step number and may be flagged IsFlowEnd. The queries order a module's steps
 * by AudiFlowStep to find its first, later, current or end steps. IsAuditFlowEnd reports whether
 * an end step other than a given one already exists. The add, update and delete methods write
 * through Funs.DB and submit their change immediately.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public static class AudiFlowService
    {
        /// <summary>
        /// 根据流程模块获取流程列表
        /// </summary>
        /// <returns></returns>
        public static List<Model.AudiFlow> GetAudiFlowsByFlowModule(string flowModule)
        {
            // Steps come back in ascending step order, and a module with no steps gives an empty
            // list.
            return (from x in Funs.DB.AudiFlow
                    where x.FlowModule == flowModule
                    orderby x.AudiFlowStep
                    select x).ToList();
        }

        /// <summary>
        /// 根据流程模块和流程ID获取流程
        /// </summary>
        /// <returns></returns>
        public static Model.AudiFlow GetAudiFlowsByFlowModuleAndAudiFlowId(string flowModule, string audiFlowId)
        {
            return (from x in Funs.DB.AudiFlow
                    where x.FlowModule == flowModule && x.AudiFlowId == audiFlowId
                    select x).FirstOrDefault();
        }

        /// <summary>
        /// 获取第一级流程
        /// </summary>
        /// <returns></returns>
        public static Model.AudiFlow GetFristAuditFlowStep(string flowModule)
        {
            // The lowest step number counts as the first step; the result is null when the module
            // has no steps.
            return (from x in Funs.DB.AudiFlow
                    where x.FlowModule == flowModule
                    orderby x.AudiFlowStep
                    select x).FirstOrDefault();
        }

        /// <summary>
        /// 获取下一级流程
        /// </summary>
        /// <returns></returns>
        public static List<Model.AudiFlow> GetNextAuditFlowStep(string flowModule, int audiFlowStep)
        {
            // This returns every later step, not just the immediate next one: for steps 1, 2 and 3
            // and audiFlowStep 1, it returns steps 2 and 3 in that order.
            var flow = from x in Funs.DB.AudiFlow
                       where x.FlowModule == flowModule && x.AudiFlowStep > audiFlowStep
                       orderby x.AudiFlowStep
                       select x;


            // An empty result yields null instead of an empty list, so callers must check for
            // null.
            if (flow.Count() > 0)
            {
                return flow.ToList();
            }
            return null;
        }

        /// <summary>
        /// 获取当前审核流程
        /// </summary>
        /// <returns></returns>
        public static Model.AudiFlow GetAuditFlow(string flowModule, int audiFlowStep)
        {
            // This is an exact match on the step number, and if several records share that step,
            // FirstOrDefault picks one of them with no ordering applied.
            return (from x in Funs.DB.AudiFlow
                    where x.FlowModule == flowModule && x.AudiFlowStep == audiFlowStep
                    select x).FirstOrDefault();
        }

        /// <summary>
        /// 获取最后一级流程
        /// </summary>
        /// <returns></returns>
        public static Model.AudiFlow GetEndAuditFlowStep(string flowModule)
        {

            // This returns a single record flagged IsFlowEnd, with no ordering, so if several are
            // flagged the one returned is not fixed; GetEndAuditFlowStepList returns all of them.
            return (from x in Funs.DB.AudiFlow
                    where x.FlowModule == flowModule && x.IsFlowEnd == true
                    select x).FirstOrDefault();
        }
        /// <summary>
        /// 获取最后一级流程
        /// </summary>
        /// <returns></returns>
        public static List<Model.AudiFlow> GetEndAuditFlowStepList(string flowModule)
        {

            return (from x in Funs.DB.AudiFlow
                    where x.FlowModule == flowModule && x.IsFlowEnd == true
                    select x).ToList();
        }

        /// <summary>
        /// 获取最后一级流程前一级流程
        /// </summary>
        /// <returns></returns>
        public static int? GetPreStepOfEndStep(string flowModule)
        {
            var flows = from x in Funs.DB.AudiFlow
                        where x.FlowModule == flowModule && x.IsFlowEnd == true
                        select x;

            if (flows.Count() > 0)
            {
                // The earlier step is computed as the end step number minus one, so an end step of
                // 4 gives 3, without looking up whether a step 3 record exists. It uses the first
                // flagged end record found.
                return flows.First().AudiFlowStep - 1;
            }
            return null;
        }

        /// <summary>
        /// 判断是否为最后一级
        /// </summary>
        /// <returns></returns>
        public static bool IsAuditFlowEnd(string flowModule, string audiFlowId)
        {
            Boolean returnValue = false;
            // With no id, as for a step not yet saved, true means the module already has an end
            // step. With an id, that step itself is excluded, so true means some other step of the
            // module is flagged as the end.
            if (audiFlowId == null)
            {
                if (Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.IsFlowEnd == true).Count() > 0)
                {
                    returnValue = true;
                }
            }
            else
            {
                if (Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.AudiFlowId != audiFlowId && x.IsFlowEnd == true).Count() > 0)
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 添加审核流程
        /// </summary>
        /// <param name="flow"></param>
        public static void AddAuditFlow(Model.AudiFlow flow)
        {
            Model.SGGLDB db = Funs.DB;
            // The key is always generated here, and any AudiFlowId on the incoming flow is
            // ignored; only the fields listed below are copied into the new record.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.AudiFlow));
            Model.AudiFlow newFlow = new Model.AudiFlow();
            newFlow.AudiFlowId = newKeyID;
            newFlow.AudiFlowStep = flow.AudiFlowStep;
            newFlow.AuditFlowName = flow.AuditFlowName;
            newFlow.FlowModule = flow.FlowModule;
            newFlow.NextAuditFlow = flow.NextAuditFlow;
            newFlow.RoleId = flow.RoleId;
            newFlow.IsFlowEnd = flow.IsFlowEnd;

            db.AudiFlow.InsertOnSubmit(newFlow);
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新审核流程
        /// </summary>
        /// <param name="flow"></param>
        public static void UpdateAuditFlow(Model.AudiFlow flow)
        {
            Model.SGGLDB db = Funs.DB;
            // When no record has the given id, the method does nothing and reports nothing.
            Model.AudiFlow updateFlow = db.AudiFlow.FirstOrDefault(e => e.AudiFlowId == flow.AudiFlowId);
            if (updateFlow != null)
            {
                updateFlow.AudiFlowStep = flow.AudiFlowStep;
                updateFlow.AuditFlowName = flow.AuditFlowName;
                updateFlow.FlowModule = flow.FlowModule;
                updateFlow.NextAuditFlow = flow.NextAuditFlow;
                updateFlow.RoleId = flow.RoleId;
                updateFlow.IsFlowEnd = flow.IsFlowEnd;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除审核流程
        /// </summary>
        /// <param name="audiFlowId"></param>
        public static void DeleteAuditFlow(string audiFlowId)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no record has this id, so deleting an
            // unknown id fails rather than being ignored.
            Model.AudiFlow updateFlow = db.AudiFlow.First(e => e.AudiFlowId == audiFlowId);
            db.AudiFlow.DeleteOnSubmit(updateFlow);
            db.SubmitChanges();
        }
    }
}
