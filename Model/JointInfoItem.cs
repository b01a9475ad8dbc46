/*
 * Holds an uploaded joint by codes and names, namely ProjectCode, ISO_IsoNo, InstallationName,
 * STE_Name1, STE_Name2, JOTY_Name, JST_Name and WME_Name, where a HJGL_PW_JointInfo row holds keys
 * such as ProjectId, ISO_ID, InstallationId, STE_ID, STE_ID2, JOTY_ID, JST_ID and WME_ID.
 */
namespace Model
{
    /// <summary>
    /// 接口上传的焊口信息
    /// </summary>
    public class JointInfoItem
    {
        public string ProjectCode { get; set; }
        public string ISO_IsoNo { get; set; }
        public string JOT_JointNo { get; set; }
        public string InstallationName { get; set; }
        public string STE_Name1 { get; set; }
        public string STE_Name2 { get; set; }
        public string JOTY_Name { get; set; }
        public string JST_Name { get; set; }
        public string WME_Name { get; set; }
        public string JOT_JointAttribute { get; set; }
        public decimal? Dia { get; set; }
        public string Sch { get; set; }
    }
}
