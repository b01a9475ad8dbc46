/*
 * Flat row for one weld report line; the class has no mapping attributes, so it is filled by a
 * projection or a query result and not through GetTable, and its JOT_ names match
 * HJGL_PW_JointInfo columns.
 */
namespace Model
{
    /// <summary>
    /// 焊接日报焊口明细
    /// </summary>
    public class HJGL_SpRpWeldReportItem
    {
        public string JOT_ID { get; set; }
        public string JOT_JointNo { get; set; }
        public string ISO_IsoNo { get; set; }
        public string ISO_Id { get; set; }
        /// <summary>
        /// HJGL_PW_JointInfo stores each welder once, as JOT_CellWelder and JOT_FloorWelder, while
        /// this row has a Code and an ID for each welder; weld material and silk are likewise
        /// paired with WeldMatCode and WeldSilkCode, so whatever fills the row must set both
        /// halves.
        /// </summary>
        public string JOT_CellWelderCode { get; set; }
        public string JOT_CellWelderID { get; set; }
        public string JOT_FloorWelderCode { get; set; }
        public string JOT_FloorWelderID { get; set; }
        public string WLO_CodeName { get; set; }
        public string WLO_CodeID { get; set; }
        public string JOT_JointAttribute { get; set; }
        public string JOT_Location { get; set; }
        public decimal? JOT_Size { get; set; }
        public decimal? JOT_DoneDin { get; set; }
        public decimal? JOT_Dia { get; set; }
        public string JOT_Sch { get; set; }
        public string WME_ID { get; set; }
        public string WME_Name { get; set; }
        public string JOT_WeldMat { get; set; }
        public string WeldMatCode { get; set; }
        public string JOT_WeldSilk { get; set; }
        public string WeldSilkCode { get; set; }
        public string InstallationId { get; set; }
        public string InstallationName { get; set; }
        public string STE_ID { get; set; }
        public string STE_Code { get; set; }
        public string IS_Proess { get; set; }
        public string ProessTypes { get; set; }
    }
}
