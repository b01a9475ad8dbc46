/*
 * Carries one weld material using plan across the API boundary: the first 23 properties have the
 * names and types of the Weld_UsingPlan columns, and the last nine are display values that the
 * table does not store.
 */
using System;

namespace Model.APIItem
{
    /// <summary>
    /// 焊材领用计划
    /// </summary>
    public class UsingPlanItem
    {
        public string UsingPlanId { get; set; }
        public string WeldId { get; set; }
        public string ProjectId { get; set; }
        public string UsePosition { get; set; }
        public decimal? Amount { get; set; }
        public string UsingManOne { get; set; }
        public string UsingManTwo { get; set; }
        public DateTime? InPutDate { get; set; }
        public DateTime? CancelDate { get; set; }
        public bool? IsCancel { get; set; }
        public string FinishMan { get; set; }
        public string OrderTime { get; set; }
        public DateTime? OrderDate { get; set; }
        public string CancelResult { get; set; }
        public bool? IsSubmit { get; set; }
        public string UsingUnit { get; set; }
        public bool? IsNeedConfirm { get; set; }
        public string InPutMan { get; set; }
        public bool? IsSteelStru { get; set; }
        public string TeamGroupId { get; set; }
        public string STE_ID { get; set; }
        public bool? IsFinish { get; set; }
        /// <summary>
        /// STE_Name is itself a Weld_UsingPlan column, so unlike the names below it is read
        /// straight from the plan row.
        /// </summary>
        public string STE_Name { get; set; }
        /// <summary>
        /// From here on no property is a Weld_UsingPlan column, so each stays null unless the code
        /// building the item looks it up; Weld_WeldInfo, for one, has WeldName and WeldSpec columns
        /// keyed by WeldId.
        /// </summary>
        public string ProjectName { get; set; }
        public string ProjectCode { get; set; }
        public string WeldName { get; set; }
        public string WeldSpec { get; set; }
        public string UsingManOneName { get; set; }
        public string UsingManTwoName { get; set; }
        public string UsingUnitName { get; set; }
        public string InPutManName { get; set; }
        public string TeamGroupName { get; set; }
    }
}
