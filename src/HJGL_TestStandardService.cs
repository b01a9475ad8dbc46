/*
 * Manages the HJGL_BS_TestStandard table, which the file's comments call detection types, through
 * LINQ to SQL. It offers lookups by id and by code, a list sorted by code, add with a generated
 * id, and update and delete that skip missing rows. It also checks whether a code is already used
 * by another record. Every method reads through Funs.DB, and the writing methods keep one context
 * instance for both the query and SubmitChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 检测类型
    /// </summary>
    public static class HJGL_TestStandardService
    {
        /// <summary>
        /// 根据检测类型Id获取检测类型
        /// </summary>
        /// <param name="testStandardId">检测类型Id</param>
        /// <returns>检测类型</returns>
        public static Model.HJGL_BS_TestStandard GetTestStandardByTestStandardId(string testStandardId)
        {
            return Funs.DB.HJGL_BS_TestStandard.FirstOrDefault(e => e.TestStandardId == testStandardId);
        }

        /// <summary>
        /// 添加检测类型信息
        /// </summary>
        /// <param name="testStandard">检测类型</param>
        public static void AddTestStandard(Model.HJGL_BS_TestStandard testStandard)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_TestStandard newTestStandard = new Model.HJGL_BS_TestStandard();
            // The key is always generated here, so any TestStandardId set by the caller is
            // discarded.
            String newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_TestStandard));
            newTestStandard.TestStandardId = newKeyID;
            newTestStandard.TestStandardCode = testStandard.TestStandardCode;
            newTestStandard.TestStandardName = testStandard.TestStandardName;
            newTestStandard.Remark = testStandard.Remark;
         
            // The row is only queued by InsertOnSubmit and is written by SubmitChanges.
            db.HJGL_BS_TestStandard.InsertOnSubmit(newTestStandard);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改检测类型信息
        /// </summary>
        /// <param name="testStandard">检测类型</param>
        public static void UpdateTestStandard(Model.HJGL_BS_TestStandard testStandard)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_TestStandard newTestStandard = db.HJGL_BS_TestStandard.FirstOrDefault(e => e.TestStandardId == testStandard.TestStandardId);
            // A missing record leaves the method without any change or error.
            if (newTestStandard != null)
            {
                newTestStandard.TestStandardCode = testStandard.TestStandardCode;
                newTestStandard.TestStandardName = testStandard.TestStandardName;
                newTestStandard.Remark = testStandard.Remark;
             
                // Code, name and remark are the only fields saved, and the id stays as it was.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据检测类型Id删除一个检测类型信息
        /// </summary>
        /// <param name="testStandardId">检测类型Id</param>
        public static void DeleteTestStandard(string testStandardId)
        {
            Model.SGGLDB db = Funs.DB;
            // Deleting an id that does not exist does nothing.
            Model.HJGL_BS_TestStandard testStandard = db.HJGL_BS_TestStandard.FirstOrDefault(e => e.TestStandardId == testStandardId);
            if (testStandard != null)
            {
                db.HJGL_BS_TestStandard.DeleteOnSubmit(testStandard);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断检测类型编号是否存在
        /// </summary>
        /// <param name="testStandardCode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitTestStandardCode(string testStandardCode, string id)
        {
            // Passing the record's own id lets it keep its unchanged code without being reported
            // as a clash. With code T1 held by record R, (T1, R) gives false and (T1, S) gives
            // true.
            var q = Funs.DB.HJGL_BS_TestStandard.FirstOrDefault(x => x.TestStandardCode == testStandardCode && x.TestStandardId != id);
            if (q != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取检测类型
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_BS_TestStandard> GetTestStandardNameList()
        {
            return Funs.DB.HJGL_BS_TestStandard.OrderBy(x => x.TestStandardCode).ToList();
        }

        /// <summary>
        /// 根据检测类型编码获取检测类型
        /// </summary>
        /// <returns></returns>
        public static Model.HJGL_BS_TestStandard GetTestStandardByTestStandardCode(string testStandardCode)
        {
            // No ordering is applied, so if duplicate codes exist the row returned is whichever
            // one the database yields first.
            return Funs.DB.HJGL_BS_TestStandard.FirstOrDefault(x => x.TestStandardCode == testStandardCode);
            }
    }
}
