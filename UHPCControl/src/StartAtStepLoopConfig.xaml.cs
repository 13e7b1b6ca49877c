/*
 * Builds a preview tree for starting a protocol inside nested loops. Each nesting level gets a new
 * loop node with Loop 1 and OnLoop taken from pLoopList, and the chosen step sits under the
 * innermost node. Loop text boxes accept only digits and are clamped to their node's OnLoop.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UHPC_Control;

namespace UHPC_Control
{
    /// <summary>
    /// Interaction logic for StartAtStepLoopConfig.xaml
    /// </summary>
    public partial class StartAtStepLoopConfig : UserControl
    {
        private ObservableCollection<ProtocolStep> protocolTreeList = new ObservableCollection<ProtocolStep>();
        public ObservableCollection<ProtocolStep> ProtocolTreeList
        {
            get { return protocolTreeList; }
            set
            {
                if (value == protocolTreeList)
                    return;
                protocolTreeList = value;
            }
        }

        public StartAtStepLoopConfig(int numLoops, ProtocolStep step, List<ProtocolStep> pLoopList)
        {

            // A zero loop count, or a step whose Loop exceeds numLoops, shows a message instead;
            // an empty pLoopList leaves the tree empty with no message.
            if (numLoops != 0 && step.Loop <= numLoops)
            {
                if (pLoopList.Count > 0)
                {
                    ProtocolStep startAtMoveAndLoop = new ProtocolStep { ControlLabel = "Loop", OnLoop = pLoopList[pLoopList.Count - 1].Loop, Loop = 1, ProtocolId = GlobalData.IDCounter, ChildControlList = new ObservableCollection<ProtocolStep>() };
                    ProtocolTreeList.Add(startAtMoveAndLoop);
                    // This removes the entry from the caller's own list too.
                    pLoopList.RemoveAt(pLoopList.Count - 1);
                    // Each pass starts from the same top index, and AddLoopToList lowers it per
                    // level. So with [A, B] left, numLoops 3 and the nodes reporting IsLoop, pass
                    // one adds B under the root and pass two adds A under B.
                    for (int i = 1; i < numLoops; i++)
                    {
                        AddLoopToList(ProtocolTreeList, pLoopList, pLoopList.Count - 1);
                    }
                    AddStepToList(ProtocolTreeList, step);
                }
            }
            else
            {
                // A step with Loop 2 gives "Can only start from step 1 to step 2".
                string msg = "Can only start from step " + 1.ToString() + " to step " + step.Loop.ToString();
                ModernDialog dialog = new ModernDialog
                {
                    Content = msg
                };
                dialog.Buttons = new Button[] { dialog.OkButton };
                dialog.ShowDialog();
            }



            InitializeComponent();
            this.DataContext = this;

        }

        /// <summary>
        /// Only a childless IsLoop node gets a new child, and only while the index is not negative.
        /// Other IsLoop nodes are searched with the index one lower, so depth d reads
        /// pLoopList[start - d].
        /// </summary>
        private void AddLoopToList(ObservableCollection<ProtocolStep> pList, List<ProtocolStep> pLoopList, int pLoopListIndex)
        {
            foreach (ProtocolStep ps in pList)
            {
                if (ps.IsLoop && ps.ChildControlList.Count == 0 && pLoopListIndex > -1)
                {
                    ProtocolStep startAtMoveAndLoop = new ProtocolStep { ControlLabel = "Loop", OnLoop = pLoopList[pLoopListIndex].Loop, Loop = 1, ProtocolId = GlobalData.IDCounter, ChildControlList = new ObservableCollection<ProtocolStep>() };
                    ps.ChildControlList.Add(startAtMoveAndLoop);
                }
                else
                {
                    if (ps.IsLoop)
                        AddLoopToList(ps.ChildControlList, pLoopList, pLoopListIndex - 1);
                }
            }
        }

        private void AddStepToList(ObservableCollection<ProtocolStep> pList, ProtocolStep stepToStartFrom)
        {
            foreach (ProtocolStep ps in pList)
            {
                // The same step object, not a copy, is added to every childless IsLoop node
                // reached.
                if (ps.IsLoop && ps.ChildControlList.Count == 0)
                {
                    ps.ChildControlList.Add(stepToStartFrom);
                }
                else
                {
                    if (ps.IsLoop)
                        AddStepToList(ps.ChildControlList, stepToStartFrom);
                }
            }
        }

        private void LoopTB_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            Object s = tb.DataContext;
            string keyInString = e.Text.ToString();
            char[] keyInChars = keyInString.ToCharArray();
            foreach (char c in keyInChars)
            {
                // Setting Handled keeps the whole input out of the box whenever any character is
                // not a digit.
                if (!Char.IsDigit(c) || c == '.')
                {
                    // This text is not a number so ignore it
                    e.Handled = true;
                    return;
                }
            }
        }

        private void LoopTB_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            ProtocolStep sc = (ProtocolStep)tb.DataContext;
            if (!string.IsNullOrEmpty(tb.Text))
            {
                int value;
                // Non-numeric text or a number above OnLoop is replaced with OnLoop, and that
                // assignment re-raises TextChanged, where the value now passes.
                if (!Int32.TryParse(tb.Text, out value) || value > sc.OnLoop)
                {
                    tb.Text = sc.OnLoop.ToString();
                }
            }
        }
    }
}
