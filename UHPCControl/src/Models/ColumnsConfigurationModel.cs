/*
 * Wraps a list of ColumnModel entries; the list starts empty, and the setter replaces it outright,
 * including with null.
 */
using System.Collections.Generic;

namespace UHPC_Control.Models
{
    public class ColumnsConfigurationModel
    {
        private List<ColumnModel> columns = new List<ColumnModel>();
        public ColumnsConfigurationModel()
        {
        }

        public List<ColumnModel> Columns
        {
            get
            {
                return columns;
            }
            set
            {
                columns=value;
            }
        }
    }
}
