/*
 * Describes one configurable table column, with its name, visibility, default position, width and
 * Save flag. Every setter raises PropertyChanged only when the new value differs from the stored
 * one. Copy gives a separate instance, so the copy can be changed without touching the original.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace UHPC_Control
{
    public class ColumnModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)); }

        /// <summary>
        /// The copy is built through the public setters. All ten properties are value types or
        /// strings, so later changes to the copy never reach the original, and the new object
        /// starts with no PropertyChanged subscribers.
        /// </summary>
        public ColumnModel Copy()
        {
            return new ColumnModel()
            {
                ID = this.ID,
                CanChange = this.CanChange,
                ColumnName = this.ColumnName,
                ShowCol = this.ShowCol,
                DefaultPos = this.DefaultPos,
                Save = this.Save,
                Description = this.Description,
                ColValue = this.ColValue,
                ColWidth = this.ColWidth,
                IsColWidthFixed = this.IsColWidthFixed
            };
        }

        public int ID { get => id; set { if (value == id) return; id = value; NotifyPropertyChanged(); } }
        public bool CanChange { get => canChange; set { if (value == canChange) return; canChange = value; NotifyPropertyChanged(); } }
        /// <summary>
        /// Strings compare by value here, so assigning an equal string held in a different object
        /// raises nothing.
        /// </summary>
        public string ColumnName { get => columnName; set { if (value == columnName) return; columnName = value; NotifyPropertyChanged(); } }
        public bool ShowCol { get => show; set { if (value == show) return; show = value; NotifyPropertyChanged(); } }
        public int DefaultPos { get => defaultPos; set { if (value == defaultPos) return; defaultPos = value; NotifyPropertyChanged(); } }
        public bool Save { get => save; set { if (value == save) return; save = value; NotifyPropertyChanged(); } }
        public string Description { get => description; set { if (value == description) return; description = value; NotifyPropertyChanged(); } }
        public string ColValue { get => colValue; set { if (value == colValue) return; colValue = value; NotifyPropertyChanged(); } }
        /// <summary>
        /// NaN never equals itself, so assigning NaN raises a notification every time, even when
        /// the width is already NaN.
        /// </summary>
        public double ColWidth { get => colWidth; set { if (value == colWidth) return; colWidth = value; NotifyPropertyChanged(); } }
        public bool IsColWidthFixed { get => isColWidthFixed; set { if (value == isColWidthFixed) return; isColWidthFixed = value; NotifyPropertyChanged(); } }


        int id;
        bool canChange;
        string columnName;
        bool show;
        int defaultPos;
        bool save;
        string description;
        string colValue;
        double colWidth;
        bool isColWidthFixed;
    }
}
