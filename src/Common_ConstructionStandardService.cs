/*
 * Reads, inserts, updates and deletes construction-standard clause rows through the Funs.DB data
 * context, and each write commits its own change with SubmitChanges. Add and Update copy the same
 * set of fields: code, grade, number, name, attachment, selection flags 1 to 23 and 90, IsModel
 * and Type. A new column therefore has to be added to both methods. Update and Delete find their
 * row with First and throw when the id is unknown, while the lookup by id returns null.
 * IsExistStandardCode tests whether a code is already taken within a Type, and
 * GetStandardGradeList yields the grade values found in the table.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 建设法规条款方法
    /// </summary>
    public class Common_ConstructionStandardService
    {
        /// <summary>
        /// Returns the first clause whose StandardId equals standardId, or null when no row
        /// matches.
        /// </summary>
        public static Model.Common_ConstructionStandardList GetConstructionStandardByStandardId(string standardId)
        {
            return Funs.DB.Common_ConstructionStandardList.FirstOrDefault(x => x.StandardId == standardId);
        }

        /// <summary>
        /// 添加建设法规条款信息
        /// </summary>
        /// <param name="ConstructionStandardList"></param>
        public static void AddConstructionStandardList(Model.Common_ConstructionStandardList ConstructionStandardList)
        {
            // The row is built as a fresh entity instead of inserting the argument, so the
            // caller's object is not attached to the context. No id is generated here, so its
            // StandardId must already be filled in.
            Model.SGGLDB db = Funs.DB;
            Model.Common_ConstructionStandardList newConstructionStandardList = new Model.Common_ConstructionStandardList();
            newConstructionStandardList.StandardId = ConstructionStandardList.StandardId;
            newConstructionStandardList.StandardCode = ConstructionStandardList.StandardCode;
            newConstructionStandardList.StandardGrade = ConstructionStandardList.StandardGrade;
            newConstructionStandardList.StandardNo = ConstructionStandardList.StandardNo;
            newConstructionStandardList.StandardName = ConstructionStandardList.StandardName;
            newConstructionStandardList.AttachUrl = ConstructionStandardList.AttachUrl;
            newConstructionStandardList.IsSelected1 = ConstructionStandardList.IsSelected1;
            newConstructionStandardList.IsSelected2 = ConstructionStandardList.IsSelected2;
            newConstructionStandardList.IsSelected3 = ConstructionStandardList.IsSelected3;
            newConstructionStandardList.IsSelected4 = ConstructionStandardList.IsSelected4;
            newConstructionStandardList.IsSelected5 = ConstructionStandardList.IsSelected5;
            newConstructionStandardList.IsSelected6 = ConstructionStandardList.IsSelected6;
            newConstructionStandardList.IsSelected7 = ConstructionStandardList.IsSelected7;
            newConstructionStandardList.IsSelected8 = ConstructionStandardList.IsSelected8;
            newConstructionStandardList.IsSelected9 = ConstructionStandardList.IsSelected9;
            newConstructionStandardList.IsSelected10 = ConstructionStandardList.IsSelected10;
            newConstructionStandardList.IsSelected11 = ConstructionStandardList.IsSelected11;
            newConstructionStandardList.IsSelected12 = ConstructionStandardList.IsSelected12;
            newConstructionStandardList.IsSelected13 = ConstructionStandardList.IsSelected13;
            newConstructionStandardList.IsSelected14 = ConstructionStandardList.IsSelected14;
            newConstructionStandardList.IsSelected15 = ConstructionStandardList.IsSelected15;
            newConstructionStandardList.IsSelected16 = ConstructionStandardList.IsSelected16;
            newConstructionStandardList.IsSelected17 = ConstructionStandardList.IsSelected17;
            newConstructionStandardList.IsSelected18 = ConstructionStandardList.IsSelected18;
            newConstructionStandardList.IsSelected19 = ConstructionStandardList.IsSelected19;
            newConstructionStandardList.IsSelected20 = ConstructionStandardList.IsSelected20;
            newConstructionStandardList.IsSelected21 = ConstructionStandardList.IsSelected21;
            newConstructionStandardList.IsSelected22 = ConstructionStandardList.IsSelected22;
            newConstructionStandardList.IsSelected23 = ConstructionStandardList.IsSelected23;
            newConstructionStandardList.IsSelected90 = ConstructionStandardList.IsSelected90;
            newConstructionStandardList.IsModel = ConstructionStandardList.IsModel;
            newConstructionStandardList.Type = ConstructionStandardList.Type;

            // InsertOnSubmit only queues the row; SubmitChanges sends the insert, and a duplicate
            // key or other database error surfaces as an exception from that call.
            db.Common_ConstructionStandardList.InsertOnSubmit(newConstructionStandardList);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改建设法规条款信息
        /// </summary>
        /// <param name="ConstructionStandardList"></param>
        public static void UpdateConstructionStandardList(Model.Common_ConstructionStandardList ConstructionStandardList)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no row has this StandardId, so updating
            // an unsaved or deleted clause fails before anything changes. StandardId is the lookup
            // key and is not overwritten.
            Model.Common_ConstructionStandardList newConstructionStandardList = db.Common_ConstructionStandardList.First(e => e.StandardId == ConstructionStandardList.StandardId);
            // Every copied field is replaced, null values included, so the argument has to carry
            // the whole record, not just the changed values.
            newConstructionStandardList.StandardCode = ConstructionStandardList.StandardCode;
            newConstructionStandardList.StandardGrade = ConstructionStandardList.StandardGrade;
            newConstructionStandardList.StandardNo = ConstructionStandardList.StandardNo;
            newConstructionStandardList.StandardName = ConstructionStandardList.StandardName;
            newConstructionStandardList.AttachUrl = ConstructionStandardList.AttachUrl;
            newConstructionStandardList.IsSelected1 = ConstructionStandardList.IsSelected1;
            newConstructionStandardList.IsSelected2 = ConstructionStandardList.IsSelected2;
            newConstructionStandardList.IsSelected3 = ConstructionStandardList.IsSelected3;
            newConstructionStandardList.IsSelected4 = ConstructionStandardList.IsSelected4;
            newConstructionStandardList.IsSelected5 = ConstructionStandardList.IsSelected5;
            newConstructionStandardList.IsSelected6 = ConstructionStandardList.IsSelected6;
            newConstructionStandardList.IsSelected7 = ConstructionStandardList.IsSelected7;
            newConstructionStandardList.IsSelected8 = ConstructionStandardList.IsSelected8;
            newConstructionStandardList.IsSelected9 = ConstructionStandardList.IsSelected9;
            newConstructionStandardList.IsSelected10 = ConstructionStandardList.IsSelected10;
            newConstructionStandardList.IsSelected11 = ConstructionStandardList.IsSelected11;
            newConstructionStandardList.IsSelected12 = ConstructionStandardList.IsSelected12;
            newConstructionStandardList.IsSelected13 = ConstructionStandardList.IsSelected13;
            newConstructionStandardList.IsSelected14 = ConstructionStandardList.IsSelected14;
            newConstructionStandardList.IsSelected15 = ConstructionStandardList.IsSelected15;
            newConstructionStandardList.IsSelected16 = ConstructionStandardList.IsSelected16;
            newConstructionStandardList.IsSelected17 = ConstructionStandardList.IsSelected17;
            newConstructionStandardList.IsSelected18 = ConstructionStandardList.IsSelected18;
            newConstructionStandardList.IsSelected19 = ConstructionStandardList.IsSelected19;
            newConstructionStandardList.IsSelected20 = ConstructionStandardList.IsSelected20;
            newConstructionStandardList.IsSelected21 = ConstructionStandardList.IsSelected21;
            newConstructionStandardList.IsSelected22 = ConstructionStandardList.IsSelected22;
            newConstructionStandardList.IsSelected23 = ConstructionStandardList.IsSelected23;
            newConstructionStandardList.IsSelected90 = ConstructionStandardList.IsSelected90;
            newConstructionStandardList.IsModel = ConstructionStandardList.IsModel;
            newConstructionStandardList.Type = ConstructionStandardList.Type;
            // SubmitChanges writes the changes tracked on the row loaded above.
            db.SubmitChanges();
        }

        /// <summary>
        /// 删除建设法规条款信息
        /// </summary>
        /// <param name="standardId"></param>
        public static void DeleteConstructionStandardList(string standardId)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws when the id is unknown, so deleting the same clause twice fails on the
            // second call instead of doing nothing.
            Model.Common_ConstructionStandardList ConstructionStandardList = db.Common_ConstructionStandardList.First(e => e.StandardId == standardId);
            db.Common_ConstructionStandardList.DeleteOnSubmit(ConstructionStandardList);
            db.SubmitChanges();
        }

        /// <summary>
        /// 判断条款序号是否存在
        /// </summary>
        /// <param name="standardId"></param> 
        /// <param name="standardCode"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsExistStandardCode(string standardId, int standardCode, string type)
        {
            // Looks for another clause of the same Type that already uses standardCode. The row
            // whose id is standardId is skipped, so a clause being edited does not clash with its
            // own code. Example: clause A has code 5 and type T. Checking code 5 and type T with
            // A's id gives false; with any other id it gives true. The same code under a different
            // Type gives false.
            bool isCode = false;
            Model.Common_ConstructionStandardList standard = Funs.DB.Common_ConstructionStandardList.FirstOrDefault(x => x.StandardCode == standardCode
                && x.StandardId != standardId && x.Type == type);
            if (standard != null)
            {
                isCode = true;
            }
            return isCode;
        }

        /// <summary>
        /// 查询法规类型
        /// </summary>
        /// <returns></returns>
        public static List<string> GetStandardGradeList()
        {
            // Distinct runs in SQL before Trim, so grades that differ only in surrounding blanks
            // come back more than once. Clauses with no grade are left out.
            List<string> list = (from x in Funs.DB.Common_ConstructionStandardList where x.StandardGrade != null select x.StandardGrade).Distinct().ToList();
            List<string> listNew = new List<string>();

            // Trim is applied to each value in memory after the query has run, so the list keeps
            // the order in which the query returned the grades.
            for (int i = 0; i < list.Count(); i++)
            {
                listNew.Add(list[i].Trim());
            }

            return listNew;
        }
    }
}
