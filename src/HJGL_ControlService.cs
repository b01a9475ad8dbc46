/*
 * Looks up the Size stored against an exact Dia value in HJGL_BS_Control; several matches yield an
 * unspecified one, and no match gives null.
 */
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 管径寸径对照
    /// </summary>
    public static class HJGL_ControlService
    {
        /// <summary>
        /// 根据外径获取寸径
        /// </summary>
        /// <param name="dia">外径</param>
        /// <returns>寸径，无对照时为null</returns>
        public static decimal? GetSizeByDia(decimal dia)
        {
            Model.HJGL_BS_Control control = Funs.DB.HJGL_BS_Control.FirstOrDefault(x => x.Dia == dia);
            if (control != null)
            {
                return control.Size;
            }
            return null;
        }
    }
}
