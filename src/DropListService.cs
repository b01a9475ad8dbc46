/*
 * Supplies fixed option sets for Web Forms list controls, where each ListItem's Text is the
 * displayed label and its Value is the code or field name a page reads back. Every method but
 * CQMS_WBSControlPointList returns a newly built ListItem array, most from literal entries and
 * OrderTimeList from a loop, while CQMS_WBSControlPointList returns HandleStep objects. No state
 * is shared and the methods can be called in any order. Because each call allocates a new array or
 * list, a caller that edits or binds the items does not change what later callers receive.
 */
using System;
using System.Collections.Generic;

using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    /// <summary>
    /// Static and stateless. Entries in each array keep the order written here, so reordering them
    /// changes what callers get at each index.
    /// </summary>
    public static class DropListService
    {
        /// <summary>
        /// 是、否下拉框数据
        /// </summary>
        public static ListItem[] IsTrueOrFalseDrpList()
        {
            // The values are the strings "True" and "False", which bool.Parse accepts, while the
            // texts are the labels for yes and no.
            return new ListItem[]
                {
                    new ListItem("是", "True"),
                    new ListItem("否", "False")
                };
        }

        /// <summary>
        /// 单位查询下拉列表
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] UnitSearchList()
        {
            // Each Value is a field name (UnitCode, UnitName) rather than a numeric code, so the
            // selected value says which field the query uses.
            return new ListItem[]
                {
                    new ListItem("单位代码", "UnitCode"),
                    new ListItem("单位名称", "UnitName")
                };
        }
        /// <summary>
        /// 单位类型查询列表
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] UnitTypeSearchList()
        {
            // Unit types use codes "1" to "8". The two lists below split this same set, codes 4 to
            // 8 in UnitTypeSubSearchList and 1 to 3 in UnitTypeNotSubSearchList, so an edit here
            // must be mirrored there to keep the split whole.
            return new ListItem[]
                {
                    new ListItem("业主", "1"),
                    new ListItem("监理", "2"),
                    new ListItem("总包", "3"),
                    new ListItem("施工", "4"),
                    new ListItem("质检", "5"),
                    new ListItem("理化", "6"),
                    new ListItem("热处理", "7"),
                    new ListItem("检测", "8")

                };
        }
        /// <summary>
        /// 单位类型查询列表
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] UnitTypeSubSearchList()
        {
            // Same texts and codes as the last five entries of UnitTypeSearchList, in the same
            // order.
            return new ListItem[]
                {
                    new ListItem("施工", "4"),
                    new ListItem("质检", "5"),
                    new ListItem("理化", "6"),
                    new ListItem("热处理", "7"),
                    new ListItem("检测", "8")

                };
        }
        /// <summary>
        /// 非单位类型查询列表
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] UnitTypeNotSubSearchList()
        {
            // The first three entries of UnitTypeSearchList. Together with UnitTypeSubSearchList
            // it covers every code from 1 to 8 exactly once.
            return new ListItem[]
                {
                    new ListItem("业主", "1"),
                    new ListItem("监理", "2"),
                    new ListItem("总包", "3")

                };
        }



        /// <summary>
        /// 检测状态下拉列表（筛选）
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] CheckStatesList()
        {
            // Codes 1 to 4 match PvCheckStatesList, but every text here ends with a space, so code
            // that finds an item by Text rather than Value must include that space.
            return new ListItem[]
                {
                    new ListItem("待检测 ", "1"),
                    new ListItem("检测合格 ", "2"),
                    new ListItem("待重检 ", "3"),
                    new ListItem("待返修 ", "4")
                };
        }
         /// <summary>
        /// PvCheck检测状态下拉列表（筛选）
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] PvCheckStatesList()
        {
            // Same codes as CheckStatesList. Only the third label is worded differently, and no
            // text here has a trailing space.
            return new ListItem[]
                {
                    new ListItem("待检测", "1"),
                    new ListItem("检测合格", "2"),
                    new ListItem("待重拍", "3"),
                    new ListItem("待返修", "4")
                };
        }

         /// <summary>
        /// 焊接状态下拉列表（筛选）
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] WeldedStatesList()
        {
            // Only two states, coded "1" and "2". The texts read welded and not welded.
            return new ListItem[]
                {
                    new ListItem("已焊接", "1"),
                    new ListItem("未焊接", "2")
                };
        }

        /// <summary>
        /// 部门类型查询列表
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] DepartSearchList()
        {
            // Values are field names, as in UnitSearchList, so the selection names a field rather
            // than a code.
            return new ListItem[]
                {
                    new ListItem("部门编号", "DepartCode"),
                    new ListItem("部门名称", "DepartName")
                };
        }
          /// <summary>
        /// 装置查询列表
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] InstallationSearchList()
        {
            // A single option. The trailing comma after it is allowed in a C# array initializer
            // and adds no second element.
            return new ListItem[]
                {
                    new ListItem("装置名称", "InstallationName"),
                };
        }

        /// <summary>
        /// Returns six HandleStep objects in the fixed order A, AH, B, BH, C, H. Each has Id equal
        /// to Name, so either property can serve as the key when binding or matching.
        /// </summary>
        public static List<HandleStep> CQMS_WBSControlPointList()
        {
            // A new list is built on every call, so a caller may add or remove steps without
            // changing the next result.
            List<HandleStep> steps = new List<HandleStep>();
            HandleStep step1 = new HandleStep();
            step1.Id = "A级";
            step1.Name = "A级";
            steps.Add(step1);

            HandleStep step2 = new HandleStep();
            step2.Id = "AH级";
            step2.Name = "AH级";
            steps.Add(step2);

            HandleStep step3 = new HandleStep();
            step3.Id = "B级";
            step3.Name = "B级";
            steps.Add(step3);

            HandleStep step4 = new HandleStep();
            step4.Id = "BH级";
            step4.Name = "BH级";
            steps.Add(step4);

            HandleStep step5 = new HandleStep();
            step5.Id = "C级";
            step5.Name = "C级";
            steps.Add(step5);

            HandleStep step6 = new HandleStep();
            step6.Id = "H级";
            step6.Name = "H级";
            steps.Add(step6);


            return steps;
        }


        /// <summary>
        /// 查询下拉列表
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] SearchList()
        {
            // One option whose value is a field name. The trailing comma adds no element.
            return new ListItem[]
                {
                    new ListItem("区域编号", "WorkAreaCode"),
                };
        }

          /// <summary>
        /// Resource_Standard查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] Resource_StandardSearchList()
        {
            // Three search fields, in the order name, grade, number. Each value is a field name,
            // not a code.
            return new ListItem[]
                {
                    new ListItem("标准名称", "StandardName"),
                    new ListItem("标准级别", "StandardGrade"),
                    new ListItem("标准号", "StandardNo")
                };
        }
         /// <summary>
        /// Resource_LawRegulation查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] Resource_LawRegulationSearchList()
        {
            // A single search field, written with the same trailing-comma form as SearchList.
            return new ListItem[]
                {
                    new ListItem("法律法规名称", "LawRegulationName"),
                };
        }

         /// <summary>
        /// HJGL_Com查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_ComponentsSearchItem()
        {
            // Two search fields, code then name, both carrying the COM_ prefix.
            return new ListItem[]
                {
                    new ListItem("组件代号", "COM_Code"),
                    new ListItem("组件名称", "COM_Name")
                };
        }

         /// <summary>
        /// HJGL_Consumables查询
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_ConsumablesSearchList()
        {
            // Only the code field is offered for consumables search.
            return new ListItem[]
                {
                    new ListItem("焊材代号", "ConsumablesCode")
                   
                };
        }
        /// <summary>
        /// HJGL_Consumables查询焊材类型
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_ConsumablesTypeList()
        {
            // Consumable type codes are "1" and "2", for wire and electrode as the texts read.
            return new ListItem[]
                {
                    new ListItem("焊丝", "1"),
                    new ListItem("焊条", "2")
                   
                };
        }
        /// <summary>
        /// HJGL_Control查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_ControlSearchItem()
        {
            // A single field, nominal diameter, with the value BST_DN.
            return new ListItem[]
                {
                    new ListItem("公称直径", "BST_DN")
                };
        }
        /// <summary>
        /// HJGL_Detection查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_DetectionSearchItem()
        {
            // Code and name fields, both with the NDTR_ prefix.
            return new ListItem[]
                {
                    new ListItem("探伤比例代号", "NDTR_Code"),
                    new ListItem("探伤比例名称", "NDTR_Name")
                };
        }

        /// <summary>
        /// HJGL_Groove查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_GrooveSearchItem()
        {
            // Groove code and name, both with the JST_ prefix.
            return new ListItem[]
                {
                    new ListItem("坡口代号", "JST_Code"),
                    new ListItem("坡口名称", "JST_Name")
                };
        }

          /// <summary>
        /// HJGL_Material查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_MaterialSearchItem()
        {
            // Three fields: code, name and steel type. The comma on its own line still separates
            // the second and third items, so the array holds three entries.
            return new ListItem[]
                {
                    new ListItem("材质代号", "STE_Code"),
                    new ListItem("材质名称", "STE_Name")
                    ,
                    new ListItem("钢材类型", "STE_SteType")
                };
        }
         /// <summary>
        /// HJGL_MaterialName查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_MaterialNameSearchItem()
        {
            // Only the name field from HJGL_MaterialSearchItem, with the same value STE_Name.
            return new ListItem[]
                {
                    new ListItem("材质名称", "STE_Name")
                };
        }

        /// <summary>
        /// HJGL_Material 钢材类型
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_GetSteTypeList()
        {
            
            // Each Value is the short class tag in parentheses at the end of its Text, e.g. "FeⅡ"
            // for the second item, and the last item uses one word for both. The Ⅰ to Ⅳ characters
            // are Unicode Roman numerals, not Latin letters, so stored values must use them too to
            // match.
            return new ListItem[]
                {
                    new ListItem("低碳钢(FeⅠ)","FeⅠ"),
                    new ListItem("低合金钢(FeⅡ)","FeⅡ"),
                    new ListItem("Cr≥5%铬钼钢、铁素体钢、马氏体钢(FeⅢ)", "FeⅢ"),
                    new ListItem("奥氏体钢、奥氏体与铁素体双相钢(FeⅣ)","FeⅣ"),
                    new ListItem("其他","其他")
                };
        }
       
        /// <summary>
        /// HJGL_Medium查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_MediumSearchItem()
        {
            // Code and description fields, both with the SER_ prefix.
            return new ListItem[]
                {
                    new ListItem("介质代号", "SER_Code"),
                    new ListItem("介质描述", "SER_Name")
                };
        }

         /// <summary>
        /// HJGL_PipingClassSearchItem查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_PipingClassSearchItem()
        {
            // Values are plain field names with no short table prefix.
            return new ListItem[]
                {
                    new ListItem("等级代号", "PipingClassCode"),
                    new ListItem("等级名称", "PipingClassName")
                };
        }
        /// <summary>
        /// HJGL_Pressure查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_PressureSearchItem()
        {
            // Pairs the pressure-test code with its type name, whose field is TPT_TypeName rather
            // than a _Name field.
            return new ListItem[]
                {
                    new ListItem("试压代号", "TPT_Code"),
                    new ListItem("试压名称", "TPT_TypeName")
                };
        }
        /// <summary>
        /// HJGL_Testing查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_TestingSearchItem()
        {
            // Type code and type, with the values TestingCode and TestingType.
            return new ListItem[]
                {
                    new ListItem("探伤类型代号", "TestingCode"),
                    new ListItem("探伤类型名称", "TestingType")
                };
        }
        /// <summary>
        /// HJGL_WeldingMethod查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_WeldingMethodSearchItem()
        {
            // Welding method code and name, both with the WME_ prefix.
            return new ListItem[]
                {
                    new ListItem("焊法代码", "WME_Code"),
                    new ListItem("焊法名称", "WME_Name")
                };
        }

         /// <summary>
        /// HJGL_Weld查询首页
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_WeldSearchItem()
        {
            // Weld type code and name, with the JOTY_ prefix. HJGL_DrpJOTY_GroupItem lists the
            // weld groups coded 1 to 3.
            return new ListItem[]
                {
                    new ListItem("焊缝类型代号", "JOTY_Code"),
                    new ListItem("焊缝类型名称", "JOTY_Name")

                };
        }

        /// <summary>
        /// HJGL_WeldSearchItem 焊口种类
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_DrpJOTY_GroupItem()
        {

            // Group codes 1 to 3, in the order butt, fillet and branch connection as the texts
            // read.
            return new ListItem[]
                {
                    new ListItem("对接焊缝", "1"),
                    new ListItem("角焊缝", "2"),
                    new ListItem("支管连接焊缝", "3")
                    
                };
        }
        /// <summary>
        /// HJGL_PipeLine 管道级别
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_PipeLineClassItem()
        {

            // Text and Value are the same for each pipeline class, and "/" is a selectable value
            // in its own right, separate from an empty choice.
            return new ListItem[]
                {
                    new ListItem("GA1","GA1"),
                    new ListItem("GA2","GA2"),
                    new ListItem("GC1","GC1"),
                    new ListItem("GC2","GC2"),
                    new ListItem("GC3","GC3"),
                    new ListItem("GCD","GCD"),
                    new ListItem("GD2","GD2"),
                    new ListItem("/","/")
                    
                };
        }

        /// <summary>
        /// HJGL_NDTClassItem 射线检测等级
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_NDTClassItem()
        {

            // Five grades written with Unicode Roman numeral characters. HJGL_Joty_LevelItem
            // returns the same five items.
            return new ListItem[]
                {
                    new ListItem("Ⅰ","Ⅰ"),
                    new ListItem("Ⅱ","Ⅱ"),
                    new ListItem("Ⅲ","Ⅲ"),
                    new ListItem("Ⅳ","Ⅳ"),
                    new ListItem("Ⅴ","Ⅴ")
                    
                };
        }

        /// <summary>
        /// 获取委托标识描述
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_TrustFlagItem()
        {

            // Two-digit codes. The first digit gives the round (0 first, 1 second, 2 third) and
            // the second gives review state (1 not reviewed, 2 reviewed), while "00" alone means
            // no entrustment yet. For example, "12" is a second entrustment that has been
            // reviewed.
            return new ListItem[]
                {
                    new ListItem("未下委托","00"),
                    new ListItem("一次委托,未审核","01"),
                    new ListItem("一次委托,已审核","02"),
                    new ListItem("二次委托,未审核","11"),
                    new ListItem("二次委托,已审核","12"),
                    new ListItem("三次委托,未审核", "21"),
                    new ListItem("三次委托,已审核", "22")
                    
                };
        }

        /// <summary>
        /// 获取检测状态描述
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_CheckFlagItem()
        {

            // Uses the same two-digit scheme as HJGL_TrustFlagItem, applied to inspections: "21"
            // is a third inspection not yet reviewed, and "00" means not inspected.
            return new ListItem[]
                {
                    new ListItem("未检测","00"),
                    new ListItem("一次检测,未审核","01"),
                    new ListItem("一次检测,已审核","02"),
                    new ListItem("二次检测,未审核","11"),
                    new ListItem("二次检测,已审核","12"),
                    new ListItem("三次检测,未审核", "21"),
                    new ListItem("三次检测,已审核", "22")
                    
                };
        }

        /// <summary>
        /// 焊口类型
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_WLO_CODEItem()
        {

            // Single-letter codes: "F" for field installation and "S" for prefabrication.
            return new ListItem[]
                {
                    new ListItem("现场安装","F"),
                    new ListItem("预制","S")
                    
                };
        }

        /// <summary>
        /// 焊口属性
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_JointAttributeItem()
        {

            // Text and Value are the same word, so the stored value is the label itself.
            return new ListItem[]
                {
                    new ListItem("活动","活动"),
                    new ListItem("固定","固定")
                    
                };
        }

        /// <summary>
        /// 焊口状态
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_JointStatusItem()
        {

            // Listed in the order 100, 102, 101, 104 rather than by code, so anything that relies
            // on index order gets this display order.
            return new ListItem[]
                {
                    new ListItem("正常","100"),
                    new ListItem("扩透","102"),
                    new ListItem("点口","101"),
                    new ListItem("已切除","104")
                    
                };
        }

         /// <summary>
        /// 射线设备
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] TestingEquipmentListItem()
        {

            // Equipment codes "1" to "3", each text shown exactly as written.
            return new ListItem[]
                {
                    new ListItem("分Se75","1"),
                    new ListItem("lr192","2"),
                    new ListItem("射线机","3")
                    
                };
        }


        /// <summary>
        /// 焊口位置
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_JOT_LocationItem()
        {

            // Positions 1G to 6G come first, followed by the F positions. Each value equals its
            // text, and 2FR is the only three-character code.
            return new ListItem[]
                {
                    new ListItem("1G","1G"),
                    new ListItem("2G","2G"),
                    new ListItem("3G","3G"),
                    new ListItem("4G","4G"),
                    new ListItem("5G","5G"),
                    new ListItem("6G","6G"),
                    
                    new ListItem("1F","1F"),
                    new ListItem("2F","2F"),
                    new ListItem("2FR","2FR"),
                    new ListItem("4F","4F"),
                    new ListItem("5F","5F")
                };
        }


        /// <summary>
        /// 焊缝类型级别
        /// </summary>
        /// <returns>查询下拉选项数据</returns>
        public static ListItem[] HJGL_Joty_LevelItem()
        {

            // Same five Roman-numeral items as HJGL_NDTClassItem, built separately so each caller
            // gets its own array.
            return new ListItem[]
                {
                    new ListItem("Ⅰ","Ⅰ"),
                    new ListItem("Ⅱ","Ⅱ"),
                    new ListItem("Ⅲ","Ⅲ"),
                    new ListItem("Ⅳ","Ⅳ"),
                    new ListItem("Ⅴ","Ⅴ")
                };
        }

        /// <summary>
        /// 监检表
        /// </summary>
        /// <returns>监检表</returns>
        public static ListItem[] HJGL_Pipe_OutListItem()
        {
            // Two report choices, coded "1" and "2".
            return new ListItem[]{
            new ListItem("压力管道安装工程开工告知书压力管道特性表","1"),
            new ListItem("压力管道安装基本情况及压力试验专项监检报告、泄漏性试验汇总表","2")};
        }

        /// <summary>
        /// Two print variants, coded "1" and "2", with no summary of their own.
        /// </summary>
        public static ListItem[] HJGL_Welder_PrintTypeItem()
        {
            return new ListItem[]{
            new ListItem("炼化公司","1"),
            new ListItem("三带使用","2")};
        }


          /// <summary>
        /// 试压打印
        /// </summary>
        public static ListItem[] HJGL_TP_PrintListItem()
        {
            // Two printable record types, coded "1" and "2".
            return new ListItem[]{
            new ListItem("管道吹扫清洗检验记录","1"),
            new ListItem("管道系统耐压试验条件确认与试验记录（一）","2")
        };
        }

        
         /// <summary>
        /// 时间段列表
        /// </summary>
        public static ListItem[] OrderTimeList()
        {
            // Fourteen one-hour slots, from 7:00 - 8:00 through 20:00 - 21:00.
            ListItem[] items = new ListItem[14];
            // Nullable so the loop can set it on the first pass and step it on every later one.
            DateTime? gettime = null;
            for (int i = 0; i < items.Length; i++)
            {

                string timeSlot = "";
                if (i == 0)
                {
                    // Convert.ToDateTime reads "7:00" as seven o'clock on the current date. Only
                    // Hour and Minute are used later, so the date part has no effect.
                    gettime = Convert.ToDateTime("7:00");
                }
                else
                {
                    // Each later slot starts one hour after the previous one, so i = 5 starts at
                    // 12:00.
                    gettime = gettime.Value.AddHours(1);
                }

                // Hours are not zero-padded but minutes are: i = 0 gives "7:00 - 8:00" and i = 13
                // gives "20:00 - 21:00". The end hour is always the start plus one.
                timeSlot = gettime.Value.Hour.ToString() + ":" + gettime.Value.Minute.ToString("00") + " - " + gettime.Value.AddHours(1).Hour.ToString() + ":" + gettime.Value.AddHours(1).Minute.ToString("00");

                // Text and Value are the same slot string, so the selected value can be shown back
                // as is.
                items[i] = new ListItem(timeSlot, timeSlot);
            }
            return items;
        }
    }

   
}
