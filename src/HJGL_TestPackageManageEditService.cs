/*
 * Looks up, inserts, updates and deletes pressure-test package rows in the HJGL_TP_TestPackage
 * table through the LINQ to SQL context from Funs.DB, and checks whether a package number is
 * already used within a project. The add and update methods copy the same field set from an object
 * the caller builds onto an entity that the context tracks, then submit it. The add method also
 * copies the caller's PTP_ID, so the caller must supply the key. Neither write checks that the
 * package number is unique, so IsExistTestPackageCode is the separate check for that.
 */
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    public class HJGL_TestPackageManageEditService
    {
        /// <summary>
        /// 根据试压包主键查询试压包
        /// </summary>
        /// <param name="PTP_ID"></param>
        /// <returns></returns>
        public static Model.HJGL_TP_TestPackage GetTP_TestPackageByID(string PTP_ID)
        {
            // Returns null when no package has this key.
            return Funs.DB.HJGL_TP_TestPackage.FirstOrDefault(e => e.PTP_ID == PTP_ID);
        }
        /// <summary>
        /// 根据试压包编号查询试压包
        /// </summary>
        /// <param name="testPackageNo"></param>
        /// <returns></returns>
        public static Model.HJGL_TP_TestPackage GetTestPackageByTestPackageNo(string testPackageNo)
        {
            // The number is matched across all projects, not within one project. If two projects
            // use the same number, whichever matching row the database returns first is given
            // back. Returns null when there is no match.
            return Funs.DB.HJGL_TP_TestPackage.FirstOrDefault(e => e.PTP_TestPackageNo == testPackageNo);
        }
        /// <summary>
        /// 增加试压包信息
        /// </summary>
        /// <param name="testPackage"></param>
        public static void AddTP_TestPackage(Model.HJGL_TP_TestPackage testPackage)
        {
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is built instead of inserting the caller's object, so only the fields
            // copied below reach the new row.
            Model.HJGL_TP_TestPackage newtestPackage = new Model.HJGL_TP_TestPackage();
            // The key comes from the caller and is not generated here; inserting a PTP_ID that
            // already exists fails at SubmitChanges.
            newtestPackage.PTP_ID = testPackage.PTP_ID;
            newtestPackage.PTP_TestPackageNo = testPackage.PTP_TestPackageNo;
            newtestPackage.PTP_TestPackageName = testPackage.PTP_TestPackageName;
            newtestPackage.PTP_TestService = testPackage.PTP_TestService;
            newtestPackage.PTP_TestAmbientTemp = testPackage.PTP_TestAmbientTemp;
            newtestPackage.PTP_TestMediumTemp = testPackage.PTP_TestMediumTemp;
            newtestPackage.PTP_OperationMedium = testPackage.PTP_OperationMedium;
            newtestPackage.PTP_PurgingMedium = testPackage.PTP_PurgingMedium;
            newtestPackage.PTP_CleaningMedium = testPackage.PTP_CleaningMedium;
            newtestPackage.ProjectId = testPackage.ProjectId;
            newtestPackage.InstallationId = testPackage.InstallationId;
            newtestPackage.PressureTest = testPackage.PressureTest;
            newtestPackage.IsolationRemoval = testPackage.IsolationRemoval;
            newtestPackage.OpenValve = testPackage.OpenValve;
            newtestPackage.WaterSpecification = testPackage.WaterSpecification;
            newtestPackage.InstallationSpecification = testPackage.InstallationSpecification;
            newtestPackage.WorkRecord = testPackage.WorkRecord;
            newtestPackage.NDTConform = testPackage.NDTConform;
            newtestPackage.HotConform = testPackage.HotConform;
            newtestPackage.InstallationCorrectness = testPackage.InstallationCorrectness;
            newtestPackage.IsolationOpening = testPackage.IsolationOpening;
            newtestPackage.Cover = testPackage.Cover;
            newtestPackage.ConstructionPlanAsk = testPackage.ConstructionPlanAsk;
            newtestPackage.MeetRequirements = testPackage.MeetRequirements;
            newtestPackage.StainlessTestWater = testPackage.StainlessTestWater;
            newtestPackage.ComponentReinspection = testPackage.ComponentReinspection;
            newtestPackage.MarkClearly = testPackage.MarkClearly;
            // The insert is queued on the same context that SubmitChanges is called on, so it is
            // written in that call.
            db.HJGL_TP_TestPackage.InsertOnSubmit(newtestPackage);
            db.SubmitChanges();
        }
        /// <summary>
        /// 修改试压包
        /// </summary>
        /// <param name="testPackage"></param>
        public static void UpdateTP_TestPackage(Model.HJGL_TP_TestPackage testPackage)
        {
            Model.SGGLDB db = Funs.DB;
            // First, unlike FirstOrDefault, throws InvalidOperationException when no package has
            // this key, so updating a missing package raises an error instead of being skipped.
            Model.HJGL_TP_TestPackage newtestPackage = db.HJGL_TP_TestPackage.First(e => e.PTP_ID == testPackage.PTP_ID);
            // PTP_ID is left alone; all other copied fields overwrite the stored values, including
            // with null when the caller left them unset.
            newtestPackage.PTP_TestPackageNo = testPackage.PTP_TestPackageNo;
            newtestPackage.PTP_TestPackageName = testPackage.PTP_TestPackageName;
            newtestPackage.PTP_TestService = testPackage.PTP_TestService;
            newtestPackage.PTP_TestAmbientTemp = testPackage.PTP_TestAmbientTemp;
            newtestPackage.PTP_TestMediumTemp = testPackage.PTP_TestMediumTemp;
            newtestPackage.PTP_OperationMedium = testPackage.PTP_OperationMedium;
            newtestPackage.PTP_PurgingMedium = testPackage.PTP_PurgingMedium;
            newtestPackage.PTP_CleaningMedium = testPackage.PTP_CleaningMedium;
            newtestPackage.ProjectId = testPackage.ProjectId;
            newtestPackage.InstallationId = testPackage.InstallationId;
            newtestPackage.PressureTest = testPackage.PressureTest;
            newtestPackage.IsolationRemoval = testPackage.IsolationRemoval;
            newtestPackage.OpenValve = testPackage.OpenValve;
            newtestPackage.WaterSpecification = testPackage.WaterSpecification;
            newtestPackage.InstallationSpecification = testPackage.InstallationSpecification;
            newtestPackage.WorkRecord = testPackage.WorkRecord;
            newtestPackage.NDTConform = testPackage.NDTConform;
            newtestPackage.HotConform = testPackage.HotConform;
            newtestPackage.InstallationCorrectness = testPackage.InstallationCorrectness;
            newtestPackage.IsolationOpening = testPackage.IsolationOpening;
            newtestPackage.Cover = testPackage.Cover;
            newtestPackage.ConstructionPlanAsk = testPackage.ConstructionPlanAsk;
            newtestPackage.MeetRequirements = testPackage.MeetRequirements;
            newtestPackage.StainlessTestWater = testPackage.StainlessTestWater;
            newtestPackage.ComponentReinspection = testPackage.ComponentReinspection;
            newtestPackage.MarkClearly = testPackage.MarkClearly;            
            db.SubmitChanges();
        }
        /// <summary>
        /// 根据试压包主键删除试压包
        /// </summary>
        /// <param name="testPackageID"></param>
        public static void DeleteTP_TestPackageByTP_TestPackageID(string testPackageID)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when the key is not found, so a missing
            // package stops the delete with an error.
            Model.HJGL_TP_TestPackage newtestPackage = db.HJGL_TP_TestPackage.First(e => e.PTP_ID == testPackageID);
            db.HJGL_TP_TestPackage.DeleteOnSubmit(newtestPackage);
            db.SubmitChanges();
        }
        /// <summary>
        /// 判断试压包编号是否存在
        /// </summary>
        /// <param name="TestPackageNo"></param>
        /// <param name="PTP_ID"></param>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static bool IsExistTestPackageCode(string TestPackageNo, string PTP_ID, string projectId)
        {
            // The row being edited is excluded by its PTP_ID, so a package never collides with its
            // own number. For example, if package A in project P has number "TP-01", checking
            // "TP-01" for P with PTP_ID A gives false, while checking with any other id gives
            // true. The same number in a different project is not counted as a match.
            var q = Funs.DB.HJGL_TP_TestPackage.FirstOrDefault(x => x.PTP_TestPackageNo == TestPackageNo && x.ProjectId == projectId && x.PTP_ID != PTP_ID);
            if (q != null)
            {
                return true;
            }
            return false;
        }
        public static string IsExistNoHotHardItem(string PTP_ID)
        {
            string msg = string.Empty;
            
            return msg;
        }
        public static string InspectionIsoRate(string PTP_ID)
        {
            string strs = string.Empty;
           
            return strs;
        }
        
    }
}
