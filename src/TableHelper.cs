using System.Data;

namespace Cthuvien
{
    public static class TableHelper
    {
        /// <summary>
        /// Index of the first row whose column b_cot equals b_gtri, or -1.
        /// </summary>
        public static int Fi_TIM_ROW(DataTable b_dt, string b_cot, string b_gtri)
        {
            for (int b_i = 0; b_i < b_dt.Rows.Count; b_i++)
                if (chuyen.OBJ_S(b_dt.Rows[b_i][b_cot]) == b_gtri) return b_i;
            return -1;
        }
    }
}
