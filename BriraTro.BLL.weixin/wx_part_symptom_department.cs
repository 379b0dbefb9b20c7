/*
 * Builds a filter over part, sex and symptom from an optional set of dictionary entries and runs
 * it through the data layer. Each key that is present adds one AND clause. A key that is absent
 * leaves that column unfiltered.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;

namespace BriraTro.BLL.weixin
{
    public class wx_part_symptom_department
    {
        private readonly BriraTro.DAL.weixin.wx_part_symptom_department dal = new BriraTro.DAL.weixin.wx_part_symptom_department();

        public DataSet GetList(Dictionary<string, object> dict)
        {
            // Starting with "1=1" lets every later clause begin with AND, whichever keys are
            // present.
            StringBuilder cond = new StringBuilder(" where 1=1 ");

            // Keys must include the leading "@". A key of "part" without it is ignored.
            if (dict.ContainsKey("@part"))
            {
                cond.Append(string.Format(" AND p.part_name = '{0}' ", SqlText(dict["@part"])));
            }
            if (dict.ContainsKey("@sex"))
            {
                cond.Append(string.Format(" AND s.usersex = '{0}' ", SqlText(dict["@sex"])));
            }
            if (dict.ContainsKey("@symptomid"))
            {
                cond.Append(string.Format(" AND ps.symptom_id = '{0}' ", SqlText(dict["@symptomid"])));
            }

            return dal.GetList(cond.ToString());
        }

        private static string SqlText(object value)
        {
            // A null value becomes an empty string. Single quotes are doubled, so a value of a'b
            // becomes a''b inside the quoted literal.
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
