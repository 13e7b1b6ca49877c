/*
 * Models a condition as an optional modifier, a label and a list of comparison statements joined
 * by one AND/OR choice. Condition raises change notifications for its text fields and its AND/OR
 * choice. When that choice changes, it pushes the joining word into each statement and blanks the
 * first, so a list reads "A AND B AND C". ConditionStatementControl holds the plain text of one
 * comparison. Both types offer ToString for a readable summary and copy for an independent
 * duplicate.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace UHPC_Control
{
    public class Condition : INotifyPropertyChanging, INotifyPropertyChanged
    {
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanging and PropertyChanged back to back after the setter has already
        /// stored the new value, so PropertyChanging handlers see the new value rather than the old
        /// one.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string conditionModifier;
        public string ConditionModifier
        {
            get
            {
                return conditionModifier;
            }
            set
            {
                // Assigning an equal string returns early, so a no-op set raises no notification.
                if (value == conditionModifier)
                    return;
                conditionModifier = value;
                NotifyPropertyChanged("ConditionModifier");
            }
        }

        private string conditionLabel;
        public string ConditionLabel
        {
            get
            {
                return conditionLabel;
            }
            set
            {
                if (value == conditionLabel)
                    return;
                conditionLabel = value;
                NotifyPropertyChanged("ConditionLabel");
            }
        }

        private ObservableCollection<ConditionStatementControl> conditionStatement;
        public ObservableCollection<ConditionStatementControl> ConditionStatement
        {
            get
            {
                return conditionStatement;
            }
            // Replacing the collection raises no notification and does not refresh the statements'
            // AND/OR display; that only happens when ConditionAndOr changes.
            set
            {
                if (value == conditionStatement)
                    return;
                conditionStatement = value;
            }
        }

        private AndOr conditionAndOr;
        public AndOr ConditionAndOr
        {
            get
            {
                return conditionAndOr;
            }
            set
            {
                if (value == conditionAndOr)
                    return;
                conditionAndOr = value;
                NotifyPropertyChanged("ConditionAndOr");

                // The first statement gets an empty display and every later one gets "AND" or "OR"
                // from the new value.
                if (conditionStatement != null)
                {
                    bool first = true;
                    foreach (ConditionStatementControl conditionStatement in conditionStatement)
                    {
                        conditionStatement.SetConditionAndOrDisplay(value, first);
                        first = false;
                    }
                }
            }
        }

        /// <summary>
        /// With an empty modifier, label "Stop" and one statement, this yields "[Stop when ...]",
        /// while modifier "Skip" gives "[Skip, Stop when ...]". Several statements are appended
        /// with nothing between them.
        /// </summary>
        public override string ToString()
        {
            string output = "[";
            if (ConditionModifier != "")
            {
                output += ConditionModifier + ", ";
            }
            output += ConditionLabel + " ";
            foreach (ConditionStatementControl csc in conditionStatement)
            {
                output += csc.ToString();
            }
            output += "]";
            return output;
        }

        public Condition()
        {
            conditionModifier = "";
            conditionLabel = "";
            conditionStatement = new ObservableCollection<ConditionStatementControl>();
        }

        /// <summary>
        /// Each statement is duplicated through its own copy, so editing the copy leaves this list
        /// untouched. ConditionAndOr is assigned while the new object still holds the empty list
        /// from its constructor, so no displays are rewritten and the copied statements keep the
        /// display text they carried.
        /// </summary>
        public Condition copy()
        {
            ObservableCollection<ConditionStatementControl> copyCondStatementList = new ObservableCollection<ConditionStatementControl>();
            foreach (ConditionStatementControl cc in conditionStatement)
            {
                copyCondStatementList.Add(cc.copy());
            }

            return new Condition
            {
                conditionModifier = conditionModifier,
                ConditionLabel = ConditionLabel,
                ConditionAndOr = ConditionAndOr,
                ConditionStatement = copyCondStatementList
            };
        }
    }

    /// <summary>
    /// Unlike Condition, its setters store values without raising any change notification.
    /// </summary>
    public class ConditionStatementControl
    {
        private string leftSideCondition;
        public string LeftSideCondition
        {
            get
            {
                return leftSideCondition;
            }
            set
            {
                if (value == leftSideCondition)
                    return;
                leftSideCondition = value;
            }
        }

        private string conditionOperator;
        public string ConditionOperator
        {
            get
            {
                return conditionOperator;
            }
            set
            {
                if (value == conditionOperator)
                    return;
                conditionOperator = value;
            }
        }

        private string rightSideCondition;
        public string RightSideCondition
        {
            get
            {
                return rightSideCondition;
            }
            set
            {
                if (value == rightSideCondition)
                    return;
                rightSideCondition = value;
            }
        }

        private string rightSideUnits;
        public string RightSideUnits
        {
            get
            {
                return rightSideUnits;
            }
            set
            {
                if (value == rightSideUnits)
                    return;
                rightSideUnits = value;
            }
        }

        /// <summary>
        /// With left "ΔV", operator "&gt;", right "0.1" and units "V", this gives "when ΔV &gt; 0.1
        /// V", which the replace turns into "when Delta V &gt; 0.1 V".
        /// </summary>
        public override string ToString()
        {
            string output = "when " + LeftSideCondition + " " + ConditionOperator + " " + RightSideCondition + " " + RightSideUnits;
            output = output.Replace("Δ", "Delta ");
            return output;
        }

        /// <summary>
        /// Stays "OR" until SetConditionAndOrDisplay or copy assigns it.
        /// </summary>
        private string conditionAndOrDisplay = "OR";
        public string ConditionAndOrDisplay
        {
            get
            {
                return conditionAndOrDisplay;
            }
            set
            {
                if (value == conditionAndOrDisplay)
                    return;
                conditionAndOrDisplay = value;
            }
        }

        /// <summary>
        /// first marks the leading statement, which shows no joining word; any value other than AND
        /// shows "OR".
        /// </summary>
        public void SetConditionAndOrDisplay(AndOr andOr, bool first)
        {
            if (first)
            {
                ConditionAndOrDisplay = "";
            }
            else
            {
                if (andOr == AndOr.AND)
                {
                    ConditionAndOrDisplay = "AND";
                }
                else
                {
                    ConditionAndOrDisplay = "OR";
                }
            }
        }


        /// <summary>
        /// Copies the display word too, so a copied list keeps its AND/OR labels without
        /// ConditionAndOr being set again.
        /// </summary>
        public ConditionStatementControl copy()
        {
            return new ConditionStatementControl
            {
                LeftSideCondition = LeftSideCondition,
                ConditionOperator = ConditionOperator,
                RightSideCondition = RightSideCondition,
                ConditionAndOrDisplay = ConditionAndOrDisplay,
                RightSideUnits = RightSideUnits
            };
        }

    }
}
