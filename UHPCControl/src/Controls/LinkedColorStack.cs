/*
 * Keeps one static pool of translucent brushes for temperature-link groups: UseColor takes a brush
 * out, ReturnToList puts one back, and GetAvailableColors lists what is left. Brushes are matched
 * by their ToString text, which is the color's hex value, so two distinct brush objects with the
 * same color count as equal and Opacity is ignored.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System.Linq;
using System.Collections.ObjectModel;

namespace UHPC_Control.Controls
{
    public static class LinkedColorStack
    {
        /// <summary>
        /// Starts with 12 brushes, each at 20% opacity; the list grows and shrinks as colors are
        /// used and returned.
        /// </summary>
        private static List<Brush> availableColors = new List<Brush> {
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 255, 0, 0)) {Opacity = .2},
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 255, 0)) {Opacity = .2},
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 0, 255)) {Opacity = .2},
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 150, 150, 0)) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 0, 150, 150)) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 150, 0, 150)) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.BlueViolet.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.Cyan.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.ForestGreen.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.Firebrick.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.MediumPurple.Color) {Opacity = .2 },
                new SolidColorBrush(System.Windows.Media.Brushes.Navy.Color) {Opacity = .2 }
            };

        /// <summary>
        /// "copy" is the same list, not a clone; the returned collection is new, but it holds the
        /// pool's own brush objects.
        /// </summary>
        public static ObservableCollection<Brush> GetAvailableColors()
        {
            List<Brush> copy = availableColors;
            ObservableCollection<Brush> toReturn = new ObservableCollection<Brush>();

            foreach (Brush b in copy)
            {
                toReturn.Add(b);
            }

            return toReturn;
        }

        public static void ReturnToList(Brush brush)
        {
            // Duplicates are skipped, and so is "#00FFFFFF", the transparent white that
            // LinkedTemperatureCommands.SetColorToDefault assigns. A returned brush goes to the
            // end of the pool.
            if (!DoesListAlreadyContainBrush(brush) && brush.ToString() != "#00FFFFFF")
            {
                availableColors.Add(brush);
            }
        }

        public static bool DoesListAlreadyContainBrush(Brush brush)
        {
            foreach (Brush b in availableColors)
            {
                if (AreBrushesEqual(b, brush))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool AreBrushesEqual(Brush a, Brush b)
        {
            if (a.ToString() == b.ToString())
            {
                return true;
            }
            return false;
        }

        public static void UseColor(Brush brush)
        {

            // Removes only the first matching brush; an unknown color leaves the pool unchanged.
            Brush itemToRemove = availableColors.FirstOrDefault(b => AreBrushesEqual(b, brush));
            if (itemToRemove != null)
            {
                availableColors.Remove(itemToRemove);
            }

        }
    }
}
